// Stand-in for the Oracle database's Entity Framework 6 provider: the provider services that the store
// model's provider name "Oracle.ManagedDataAccess.Client" resolves to, writing PostgreSQL SQL for the
// command trees the library produces (filter, project, sort, limit, comparisons, null checks,
// parameters; an update by key). Registered by naming EFOracleConfiguration as the
// codeConfigurationType of the <entityFramework> config section.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Oracle.ManagedDataAccess.Client;

namespace Oracle.ManagedDataAccess.EntityFramework
{
    public class EFOracleConfiguration : DbConfiguration
    {
        public EFOracleConfiguration()
        {
            SetProviderFactory("Oracle.ManagedDataAccess.Client", OracleClientFactory.Instance);
            SetProviderServices("Oracle.ManagedDataAccess.Client", EFOracleProviderServices.Instance);
        }
    }

    public sealed class EFOracleProviderServices : DbProviderServices
    {
        public static readonly EFOracleProviderServices Instance = new EFOracleProviderServices();

        /// <summary>
        /// This writes PostgreSQL text with @-prefixed parameter names, turns every constant into a
        /// parameter and uses LIMIT for row limits. The Oracle provider writes Oracle SQL with
        /// colon-prefixed bind variables instead.
        /// </summary>
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            SqlGenerator generator = new SqlGenerator();
            string sql = generator.Generate(commandTree);
            List<OracleParameter> parameters = commandTree.Parameters
                .Select(p => new OracleParameter { ParameterName = p.Key, DbType = DbTypeOf(p.Value) })
                .Concat(generator.Constants).ToList();
            return new CommandDefinition(sql, parameters);
        }

        /// <summary>
        /// Fixed at "15" here without touching the connection, while the Oracle provider derives
        /// the token from the server it is connected to.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) { return "15"; }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) { return ProviderManifest.Instance; }

        /// <summary>
        /// Always true here, with no query; the Oracle provider checks the server instead.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return true;
        }

        internal static DbType DbTypeOf(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                default: return DbType.String;
            }
        }

        private sealed class CommandDefinition : DbCommandDefinition
        {
            private readonly string sql;
            private readonly List<OracleParameter> parameters;

            public CommandDefinition(string sql, List<OracleParameter> parameters)
            {
                this.sql = sql;
                this.parameters = parameters;
            }

            public override DbCommand CreateCommand()
            {
                OracleCommand cmd = new OracleCommand { CommandText = sql };
                foreach (OracleParameter p in parameters)
                    cmd.Parameters.Add(new OracleParameter { ParameterName = p.ParameterName, DbType = p.DbType, Value = p.Value });
                return cmd;
            }
        }
    }

    /// <summary>The PostgreSQL column types the store model uses: text, numeric, timestamp and boolean.</summary>
    internal sealed class ProviderManifest : DbXmlEnabledProviderManifest
    {
        public static readonly ProviderManifest Instance = new ProviderManifest();

        /// <summary>
        /// Lists only five types, under PostgreSQL names, where the Oracle provider's manifest
        /// describes Oracle types such as number, varchar2 and date.
        /// </summary>
        private const string Xml =
            "<ProviderManifest Namespace=\"PostgreSQL\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>" +
            "<Type Name=\"text\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength DefaultValue=\"1073741823\" Constant=\"true\" />" +
            "<Unicode DefaultValue=\"true\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"numeric\" PrimitiveTypeKind=\"Decimal\"><FacetDescriptions><Precision Minimum=\"1\" Maximum=\"38\" DefaultValue=\"38\" Constant=\"false\" />" +
            "<Scale Minimum=\"0\" Maximum=\"38\" DefaultValue=\"8\" Constant=\"false\" /></FacetDescriptions></Type>" +
            "<Type Name=\"timestamp\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision Minimum=\"0\" Maximum=\"6\" DefaultValue=\"6\" Constant=\"false\" /></FacetDescriptions></Type>" +
            "<Type Name=\"boolean\" PrimitiveTypeKind=\"Boolean\" /><Type Name=\"integer\" PrimitiveTypeKind=\"Int32\" />" +
            "</Types></ProviderManifest>";

        private ProviderManifest() : base(XmlReader.Create(new StringReader(Xml))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            PrimitiveType edmType = PrimitiveType.GetEdmPrimitiveType(kind);
            switch (kind)
            {
                case PrimitiveTypeKind.String: return TypeUsage.CreateStringTypeUsage(edmType, true, false);
                case PrimitiveTypeKind.Decimal: return TypeUsage.CreateDecimalTypeUsage(edmType);
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDateTimeTypeUsage(edmType, null);
                default: return TypeUsage.CreateDefaultTypeUsage(edmType);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(t => t.PrimitiveTypeKind == kind));
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Throws for every information type, while the Oracle provider returns the store
            // schema definition and mapping that EF's design tools read.
            throw new NotSupportedException(informationType);
        }
    }

    /// <summary>
    /// Writes a query tree as nested SELECTs, each input aliased by its variable name, and an update tree
    /// as one UPDATE. Constants are sent as parameters. Names are quoted in lower case, as the tables have them.
    /// </summary>
    internal sealed class SqlGenerator
    {
        internal readonly List<OracleParameter> Constants = new List<OracleParameter>();
        private bool bareColumns;

        internal string Generate(DbCommandTree tree)
        {
            DbQueryCommandTree query = tree as DbQueryCommandTree;
            if (query != null) return Relational(query.Query);
            DbUpdateCommandTree update = tree as DbUpdateCommandTree;
            // Only query trees and updates without a returning clause are written. Inserts,
            // deletes and function calls throw NotSupportedException here, whereas the Oracle
            // provider translates them.
            if (update == null || update.Returning != null) throw new NotSupportedException(tree.CommandTreeKind.ToString());
            bareColumns = true;
            return "UPDATE " + Quote(((DbScanExpression)update.Target.Expression).Target.Name)
                + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Property) + " = " + Scalar(c.Value)))
                + " WHERE " + Scalar(update.Predicate);
        }

        private static string Quote(string name)
        {
            return "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        }

        private string Relational(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "SELECT * FROM " + Quote(((DbScanExpression)e).Target.Name);
                case DbExpressionKind.Filter:
                    DbFilterExpression filter = (DbFilterExpression)e;
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Scalar(filter.Predicate);
                case DbExpressionKind.Project:
                    DbProjectExpression project = (DbProjectExpression)e;
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(project.Input);
                case DbExpressionKind.Sort:
                    DbSortExpression sort = (DbSortExpression)e;
                    return "SELECT * FROM " + From(sort.Input) + " ORDER BY "
                        + string.Join(", ", sort.SortOrder.Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
                case DbExpressionKind.Limit:
                    DbLimitExpression limit = (DbLimitExpression)e;
                    return "SELECT * FROM (" + Relational(limit.Argument) + ") AS \"limit\" LIMIT " + Scalar(limit.Limit);
                default:
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        private string From(DbExpressionBinding input)
        {
            DbScanExpression scan = input.Expression as DbScanExpression;
            return (scan != null ? Quote(scan.Target.Name) : "(" + Relational(input.Expression) + ")") + " AS " + Quote(input.VariableName);
        }

        private string Columns(DbExpression projection)
        {
            RowType row = projection.ResultType.EdmType as RowType;
            if (projection.ExpressionKind != DbExpressionKind.NewInstance || row == null)
                return Scalar(projection) + " AS \"value\"";
            IList<DbExpression> arguments = ((DbNewInstanceExpression)projection).Arguments;
            return string.Join(", ", arguments.Select((a, i) => Scalar(a) + " AS " + Quote(row.Properties[i].Name)));
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    DbPropertyExpression property = (DbPropertyExpression)e;
                    string column = Quote(property.Property.Name);
                    return bareColumns ? column : Quote(((DbVariableReferenceExpression)property.Instance).VariableName) + "." + column;
                case DbExpressionKind.Constant:
                    string name = "c" + Constants.Count;
                    Constants.Add(new OracleParameter { ParameterName = name, DbType = EFOracleProviderServices.DbTypeOf(e.ResultType), Value = ((DbConstantExpression)e).Value });
                    return "@" + name;
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Cast:
                    return "CAST(" + Scalar(((DbCastExpression)e).Argument) + " AS "
                        + ProviderManifest.Instance.GetStoreType(e.ResultType).EdmType.Name + ")";
                default:
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        private string Binary(DbExpression e, string op)
        {
            DbBinaryExpression binary = (DbBinaryExpression)e;
            return "(" + Scalar(binary.Left) + op + Scalar(binary.Right) + ")";
        }
    }
}
