/*
 * Describes a product by id, name, manufacturer, price and a map from feature names to values.
 * Each virtual property only stores and returns its field.
 */
using System.Collections.Generic;

namespace EShopSystem.Domain
{
	public class ProductDescription
	{
		private string productName;
		private IDictionary<string, string> productFeatures;
		private string manufacturerName;
		private double price;
		private string productId;

		public virtual string ProductName
		{
			get { return productName; }
			set { productName = value; }
		}

		/// <summary>
		/// Returns the same dictionary instance that was set, and is null until one is assigned.
		/// </summary>
		public virtual IDictionary<string, string> ProductFeatures
		{
			get { return productFeatures; }
			set { productFeatures = value; }
		}

		public virtual string ManufacturerName
		{
			get { return manufacturerName; }
			set { manufacturerName = value; }
		}

		public virtual double Price
		{
			get { return price; }
			set { price = value; }
		}

		public virtual string ProductId
		{
			get { return productId; }
			set { productId = value; }
		}

		public ProductDescription()
		{
		}
	}
}
