using System;
using System.Linq;
using NHibernate;

namespace ECommerceSystem.Repository
{
    /// <summary>
    /// Database Repository is the NHibernate based repository to persist any custom class from the project
    /// </summary>
    /// <typeparam name="T">Any first level class like Customer, ShoppingCart, ShoppingCart etc as needed. What objects to persist directly is one design decision...</typeparam>
    public class DBRepository<T> : IRepository<T>
    {
        /// <summary>
        /// Constructor fo the DBRepository class
        /// </summary>
        public DBRepository()
        {
        }

        #region IRepository<T> Members

        /// <summary>
        /// Each call opens its own session and transaction, so no entity stays attached to a
        /// session after the method returns; a later update must go through Update, not dirty
        /// tracking.
        /// </summary>
        void IRepository<T>.addItem(T item)
        {
            using(var sessionObj = NHibernateHelper.Create().Session)
            {
                using (var tx = sessionObj.BeginTransaction())
                {
                    sessionObj.Save(item);
                    // If Save or Commit throws, the transaction is disposed without commit and the
                    // exception reaches the caller.
                    tx.Commit();
                }
            }
        }

        void IRepository<T>.removeItem(T item)
        {
            using (ISession sessionObj = NHibernateHelper.Create().Session)
            {
                using (var tx = sessionObj.BeginTransaction())
                {
                    sessionObj.Delete(item);
                    tx.Commit();
                }
            }
        }
        void IRepository<T>.updateItem(T item)
        {
            using (ISession sessionObj = NHibernateHelper.Create().Session)
            {
                using (var tx = sessionObj.BeginTransaction())
                {
                    sessionObj.Update(item);
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Get returns null for a missing id when T is a reference type; the session is closed
        /// before returning, so lazy collections on the result cannot be loaded afterwards.
        /// </summary>
        T IRepository<T>.getItemById(long item_id)
        {
            T ret_item;
            using (ISession sessionObj = NHibernateHelper.Create().Session)
            {
                ret_item = sessionObj.Get<T>(item_id);
            }

            return ret_item;
        }

        int IRepository<T>.getItemCount()
        {
            int ret_count = 0;
            // The table name is taken to be the class name, so this count only works when the
            // mapping keeps the table named after T.
            string className = typeof(T).Name;
            using (ISession sessionObj = NHibernateHelper.Create().Session)
            {
                // COUNT(*) always returns exactly one row, so UniqueResult never sees an empty
                // result here.
                ret_count = Convert.ToInt32(sessionObj.CreateSQLQuery("SELECT COUNT(*) FROM " + className).UniqueResult());
            }
            return ret_count;
        }
        #endregion
    }

    /// <summary>
    /// Holds one shared session factory built on first use; opening sessions from it is cheap
    /// compared to building it.
    /// </summary>
    internal class NHibernateHelper
    {
        private ISessionFactory sessionFactory;
        private static NHibernateHelper nHibHelper;
        private static readonly object nHibHelperLock = new object();

        private NHibernateHelper()
        {
            var cfg = new NHibernate.Cfg.Configuration();
            cfg.Configure();
            sessionFactory = cfg.BuildSessionFactory();

            //Generate the DB schema
            var schemaUpdate = new NHibernate.Tool.hbm2ddl.SchemaUpdate(cfg);
            // Execute(false, true) creates what the mapping needs and the database lacks, without
            // printing the script; tables already there keep their rows.
            schemaUpdate.Execute(false, true);
        }

        /// <summary>
        /// On any exception while building, the helper stays null and the exception reaches the
        /// caller, so the next call tries again.
        /// </summary>
        public static NHibernateHelper Create()
        {
            lock (nHibHelperLock)
            {
                if (nHibHelper == null)
                {
                    nHibHelper = new NHibernateHelper();
                }
            }
            return nHibHelper;
        }

        public ISession Session
        {
            // Every read opens a new session; the caller owns it and must dispose it.
            get { return sessionFactory.OpenSession(); }
        }

    }
}
