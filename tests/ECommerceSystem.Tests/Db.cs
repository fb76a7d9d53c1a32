using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ECommerceSystem.Repository;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Xunit;

// The tests share one database and run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ECommerceSystem.Tests
{
    /// Reads what the tests stored, through the project's own session factory.
    static class Db
    {
        /// The database keeps its rows from run to run; each test run starts on an empty schema.
        [ModuleInitializer]
        internal static void EmptySchema()
        {
            var cfg = new Configuration();
            cfg.Configure();
            new SchemaExport(cfg).Execute(false, true, false);
        }

        public static IList<T> Query<T>(string hql, params (string name, object value)[] parameters)
        {
            using (var session = NHibernateHelper.Create().Session)
            {
                var query = session.CreateQuery(hql);
                foreach (var (name, value) in parameters)
                    query.SetParameter(name, value);
                return query.List<T>();
            }
        }

        public static int Count<T>()
        {
            IRepository<T> repo = new DBRepository<T>();
            return repo.getItemCount();
        }
    }
}
