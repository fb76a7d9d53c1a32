using System;
using System.Data.Common;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Linq;
using NHibernate.Tool.hbm2ddl;

namespace ECommerceSystem.Repository
{
	class NHibernateHelper
	{
		private ISessionFactory sessionFactory;
		private static NHibernateHelper nHibHelper;
		private static readonly object nHibHelperLock = new object();
		
		private NHibernateHelper()
		{
			Configuration configuration = new Configuration();
			configuration.Configure();
			sessionFactory = configuration.BuildSessionFactory();
			SchemaUpdate schemaUpdate = new SchemaUpdate(configuration);
			// Creates what the schema lacks in the database without echoing the script, on first
			// construction only; stored rows stay.
			schemaUpdate.Execute(false, true);
			
		}

		
		public static NHibernateHelper Create()
		{
			// Builds the shared instance on first use; if construction throws, the exception
			// reaches the caller and a later call tries again.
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
			// Each read opens a new session, which the caller must dispose.
			get { return sessionFactory.OpenSession(); }
		}
	}


}
