-- Shared helpers of the catalogue functions.

-- Saves one row of table t from the named column values: a new row, with the next id in its key column
-- when key is given, when id is null or 0; otherwise an update of the row whose key column equals id.
-- Returns the row's id.
CREATE FUNCTION his_save(t text, key text, id numeric, vals jsonb) RETURNS numeric AS $$
DECLARE
    is_new boolean := coalesce(id, 0) = 0;
    cols text;
BEGIN
    IF is_new AND key IS NOT NULL THEN
        id := nextval('his_seq');
        vals := vals || jsonb_build_object(key, id);
    END IF;
    SELECT string_agg(quote_ident(k), ', ') INTO cols FROM jsonb_object_keys(vals) k;
    IF is_new THEN
        EXECUTE format('INSERT INTO %I (%s) SELECT %s FROM jsonb_populate_record(NULL::%I, $1)', t, cols, cols, t) USING vals;
    ELSE
        EXECUTE format('UPDATE %I SET (%s) = (SELECT %s FROM jsonb_populate_record(NULL::%I, $1)) WHERE %I = $2',
                       t, cols, cols, t, key) USING vals, id;
    END IF;
    RETURN id;
END $$ LANGUAGE plpgsql;

-- Imports one row of table t. A row already holding the same codes is updated in place with vals when
-- delete_all is 1, keeping its id and its other columns, and kept as it is otherwise; new codes are added.
CREATE FUNCTION his_import(t text, key text, codes jsonb, vals jsonb, delete_all numeric) RETURNS void AS $$
DECLARE
    found boolean;
    cols text;
BEGIN
    EXECUTE format('SELECT EXISTS (SELECT 1 FROM %I r WHERE to_jsonb(r) @> $1)', t) INTO found USING codes;
    IF NOT found THEN
        PERFORM his_save(t, key, NULL, codes || vals);
    ELSIF delete_all = 1 THEN
        SELECT string_agg(quote_ident(k), ', ') INTO cols FROM jsonb_object_keys(vals) k;
        EXECUTE format('UPDATE %I r SET (%s) = (SELECT %s FROM jsonb_populate_record(NULL::%I, $2)) WHERE to_jsonb(r) @> $1',
                       t, cols, cols, t) USING codes, vals;
    END IF;
END $$ LANGUAGE plpgsql;

-- Sets the enabled flag of the rows of table t whose key column is one of ids.
CREATE FUNCTION his_set_flag(t text, key text, ids text[], flag text) RETURNS void AS $$
BEGIN
    EXECUTE format('UPDATE %I SET enabled_flag = $1 WHERE %I::text = ANY ($2)', t, key) USING flag, ids;
END $$ LANGUAGE plpgsql;
