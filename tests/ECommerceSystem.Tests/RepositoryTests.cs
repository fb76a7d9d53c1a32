/*
 * Exercises the generic DBRepository and the cached NHibernateHelper against the shared database.
 * The first test compares counts with a starting count, because rows from other tests stay in the
 * database. The second test swaps the helper's private static field by reflection to force fresh
 * builds, then restores it so later tests reuse the original.
 */
using System;
using System.IO;
using System.Reflection;
using ECommerceSystem.Domain;
using ECommerceSystem.Repository;
using NHibernate.Cfg;
using Xunit;

namespace ECommerceSystem.Tests
{
    public class RepositoryTests
    {
        [Fact]
        public void AddsUpdatesGetsRemovesAndCounts()
        {
            IRepository<Customer> repo = new DBRepository<Customer>();
            // Counts are measured from this baseline rather than from zero; for example, 7 before
            // means 8 after adding and 7 again after removing.
            var before = repo.getItemCount();
            var customer = new Customer { CustomerName = "RepoCustomer", EmailIdentity = new Email { EmailAddress = "repo@test" } };

            repo.addItem(customer);
            Assert.Equal(before + 1, repo.getItemCount());
            // The test relies on addItem filling in CustomerId on the object passed in.
            var stored = repo.getItemById(customer.CustomerId);
            Assert.Equal("RepoCustomer", stored.CustomerName);
            Assert.Equal("repo@test", stored.EmailIdentity.EmailAddress);

            customer.CustomerName = "RepoCustomerRenamed";
            repo.updateItem(customer);
            Assert.Equal("RepoCustomerRenamed", repo.getItemById(customer.CustomerId).CustomerName);

            repo.removeItem(customer);
            // After removal the lookup yields null rather than throwing.
            Assert.Null(repo.getItemById(customer.CustomerId));
            Assert.Equal(before, repo.getItemCount());
        }

        [Fact]
        public void BuildingTheHelperKeepsTheDataAndReportsWhyItFails()
        {
            IRepository<Customer> repo = new DBRepository<Customer>();
            var customer = new Customer { CustomerName = "KeptCustomer" };
            repo.addItem(customer);
            // GetField returns null if the field is renamed, and the next line then throws, so
            // this name must track NHibernateHelper.
            var shared = typeof(NHibernateHelper).GetField("nHibHelper", BindingFlags.Static | BindingFlags.NonPublic);
            var helper = shared.GetValue(null);
            var config = Path.Combine(AppContext.BaseDirectory, "hibernate.cfg.xml");
            try
            {
                // A second build, as the next start of a program makes it.
                shared.SetValue(null, null);
                // With the field cleared, this call builds a new helper; the assertion requires
                // that building leaves existing rows in place.
                Assert.Equal("KeptCustomer", repo.getItemById(customer.CustomerId).CustomerName);

                shared.SetValue(null, null);
                File.Move(config, config + ".moved");
                // With hibernate.cfg.xml moved out of the output folder, building the helper is
                // expected to fail with HibernateConfigException.
                Assert.Throws<HibernateConfigException>(() => NHibernateHelper.Create());
            }
            finally
            {
                // The file is moved back and the saved helper restored even when an assertion
                // fails, because every later test needs both.
                if (File.Exists(config + ".moved"))
                    File.Move(config + ".moved", config);
                shared.SetValue(null, helper);
            }
        }
    }
}
