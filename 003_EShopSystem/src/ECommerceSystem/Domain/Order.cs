/*
 * Gives each new Order a number at construction, built from a counter shared by the whole process.
 */
using System;
using System.Threading;

namespace ECommerceSystem.Domain
{
	internal class OrderNumberHelper
	{
		static int orderNo = 0;
		/// <summary>
		/// Interlocked.Increment keeps concurrent calls from getting the same value. The first call
		/// yields 1, so its number is the local time text followed by "1".
		/// </summary>
		public static String GenerateOrderNumber()
		{
			int no = Interlocked.Increment(ref orderNo);
			return DateTime.Now.ToString() + no.ToString();
		}
	}
	
	public class Order
	{
		private String orderNumber;
		private long orderId;

		public Order()
		{
			OrderNumber = OrderNumberHelper.GenerateOrderNumber();
		}

		public virtual long OrderId {
			get { return orderId; }
			set { orderId = value; }
		}

		public virtual String OrderNumber 
		{
			get { return orderNumber; }
			set { this.orderNumber = value; }
		}
	}
}
