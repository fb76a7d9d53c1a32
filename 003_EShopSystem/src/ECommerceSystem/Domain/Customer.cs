/*
 * Holds plain customer data: an id, a name and an Email that wraps an address string, plus an
 * empty ECommerce class. Every property is virtual and only stores or returns its field.
 */
namespace ECommerceSystem.Domain
{
	public class Customer
	{
		private long customerId;
		private string customerName;
		private Email emailIdentity;

		public Customer()
		{
		}

		public virtual long CustomerId {
			get { return customerId; }
			set { customerId = value; }
		}

		public virtual string CustomerName {
			get { return customerName; }
			set { customerName = value; }
		}

		public virtual Email EmailIdentity {
			get { return emailIdentity; }
			set { emailIdentity = value; }
		}
	}

	public class ECommerce
	{
		public ECommerce()
		{
		}
	}

	public class Email
	{
		private string emailAddress;

		public Email()
		{
		}

		public virtual string EmailAddress {
			get { return emailAddress; }
			set { emailAddress = value; }
		}
	}
}
