using ECommerceSystem.Domain;
using ECommerceSystem.Repository;
using Xunit;

namespace ECommerceSystem.Tests
{
    public class RepositoryTests
    {
        [Fact]
        public void AddsUpdatesGetsRemovesAndCounts()
        {
            IRepository<Customer> repo = new DBRepository<Customer>();
            var before = repo.getItemCount();
            var customer = new Customer { CustomerName = "RepoCustomer", EmailIdentity = new Email { EmailAddress = "repo@test" } };

            repo.addItem(customer);
            Assert.Equal(before + 1, repo.getItemCount());
            var stored = repo.getItemById(customer.CustomerId);
            Assert.Equal("RepoCustomer", stored.CustomerName);
            Assert.Equal("repo@test", stored.EmailIdentity.EmailAddress);

            customer.CustomerName = "RepoCustomerRenamed";
            repo.updateItem(customer);
            Assert.Equal("RepoCustomerRenamed", repo.getItemById(customer.CustomerId).CustomerName);

            repo.removeItem(customer);
            Assert.Null(repo.getItemById(customer.CustomerId));
            Assert.Equal(before, repo.getItemCount());
        }
    }
}
