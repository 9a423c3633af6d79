// Stand-in for EntityFramework6.Npgsql: the EF6 provider for PostgreSQL, over Npgsql.
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Linq;

namespace Npgsql
{
    public class NpgsqlConfiguration : DbConfiguration
    {
        public NpgsqlConfiguration()
        {
            SetProviderServices("Npgsql", new NpgsqlServices());
            SetProviderFactory("Npgsql", NpgsqlFactory.Instance);
        }
    }

    public class NpgsqlServices : DbProviderServices
    {
        /// <summary>
        /// Always reports the fixed token "2008" and returns SQL Server's provider manifest, unlike
        /// the real provider, which uses its own PostgreSQL manifest.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "2008";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => SqlProviderServices.Instance.GetProviderManifest(manifestToken);

        /// <summary>
        /// Builds SQL only for simple selects with filter, limit, equality, NOT and NULL, and for
        /// inserts and updates. Any other tree, deletes included, throws NotSupportedException,
        /// whereas the real provider translates full command trees.
        /// </summary>
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            foreach (var parameter in commandTree.Parameters)
                command.Parameters.AddWithValue(parameter.Key, null);
            string Sql(DbExpression expression)
            {
                switch (expression)
                {
                    case DbProjectExpression project:
                        return "SELECT " + string.Join(", ", ((DbNewInstanceExpression)project.Projection).Arguments.Select(Sql)) + " FROM " + Sql(project.Input.Expression);
                    case DbFilterExpression filter:
                        return Sql(filter.Input.Expression) + " WHERE " + Sql(filter.Predicate);
                    case DbLimitExpression limit:
                        return Sql(limit.Argument) + " LIMIT " + Sql(limit.Limit);
                    case DbScanExpression scan:
                        return "\"" + scan.Target.Name + "\"";
                    case DbPropertyExpression property:
                        return "\"" + property.Property.Name + "\"";
                    case DbComparisonExpression equals when equals.ExpressionKind == DbExpressionKind.Equals:
                        return Sql(equals.Left) + " = " + Sql(equals.Right);
                    case DbNotExpression not:
                        return "NOT " + Sql(not.Argument);
                    case DbParameterReferenceExpression parameter:
                        return "@" + parameter.ParameterName;
                    case DbConstantExpression constant:
                        return "@" + command.Parameters.AddWithValue("c" + command.Parameters.Count, constant.Value).ParameterName;
                    case DbNullExpression _:
                        return "NULL";
                }
                throw new NotSupportedException();
            }

            var insert = commandTree as DbInsertCommandTree;
            var update = commandTree as DbUpdateCommandTree;
            var clauses = (insert?.SetClauses ?? update?.SetClauses)?.Cast<DbSetClause>();
            if (commandTree is DbQueryCommandTree query)
                command.CommandText = Sql(query.Query);
            else if (insert != null)
                command.CommandText = "INSERT INTO " + Sql(insert.Target.Expression) + " (" + string.Join(", ", clauses.Select(c => Sql(c.Property))) + ") VALUES (" + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")";
            else if (update != null)
                command.CommandText = "UPDATE " + Sql(update.Target.Expression) + " SET " + string.Join(", ", clauses.Select(c => Sql(c.Property) + " = " + Sql(c.Value))) + " WHERE " + Sql(update.Predicate);
            else
                throw new NotSupportedException();
            return CreateCommandDefinition(command);
        }
    }
}
