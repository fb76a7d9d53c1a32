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
		
		private NHibernateHelper()
		{
			Configuration configuration = new Configuration();
			configuration.Configure();
			sessionFactory = configuration.BuildSessionFactory();
			SchemaExport schemaExport = new SchemaExport(configuration);
			// Creates the schema in the database without echoing the script, on first construction
			// only.
			schemaExport.Execute(false, true, false);
			
		}

		
		public static NHibernateHelper Create()
		{
			// Builds the shared instance on first use; if construction throws, null is returned
			// and a later call tries again.
			if (nHibHelper == null)
			{
				try { nHibHelper = new NHibernateHelper(); }
				catch (Exception)
				{
					nHibHelper = null;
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
