/*
 * Runs the client program's Main through reflection and checks the rows it leaves behind. Each
 * count is taken as a difference from a count read first, because the database keeps rows from
 * earlier tests in the run. The serial codes, shipping names, tracking numbers and amounts are
 * fixed expectations of what one run of TestClient stores.
 */
using System;
using System.Linq;
using System.Reflection;
using ECommerceSystem.Domain;
using Xunit;

namespace ECommerceSystem.Tests
{
    public class ShopDayTests
    {
        [Fact]
        public void TestClientMainLeavesTheShopDayInTheDatabase()
        {
            var items = Db.Count<Item>();
            var shipmentItems = Db.Count<ShipmentItem>();
            var orderShipments = Db.Count<OrderShipment>();
            var shippings = Db.Count<Shipping>();
            var payments = Db.Count<Payment>();
            var reviews = Db.Count<ProductReview>();
            var customers = Db.Count<Customer>();

            // The assembly-qualified name loads ECommerceClient at run time, and NonPublic is
            // needed because Main is a private static method.
            var main = Type.GetType("ECommerceClient.TestClient, ECommerceClient")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            main.Invoke(null, new object[] { new string[0] });

            // Shipped items are deleted, so only the two unshipped items add to the count, as the
            // query below confirms; the 5 shipment items split 2 and 3 across the two shipments.
            Assert.Equal(items + 2, Db.Count<Item>());
            Assert.Equal(shipmentItems + 5, Db.Count<ShipmentItem>());
            Assert.Equal(orderShipments + 2, Db.Count<OrderShipment>());
            Assert.Equal(shippings + 3, Db.Count<Shipping>());
            Assert.Equal(payments + 2, Db.Count<Payment>());
            Assert.Equal(reviews + 6, Db.Count<ProductReview>());
            Assert.Equal(customers + 3, Db.Count<Customer>());

            var left = Db.Query<Item>("from Item i where i.InventorySerialCode like '0%A0%' order by i.InventorySerialCode");
            Assert.Equal(new[] { "05A010101", "06A0100100" }, left.Select(i => i.InventorySerialCode));

            // Descending by name puts 'Noble House Ships' first and 'Fast Service' second.
            var shipments = Db.Query<OrderShipment>("from OrderShipment os where os.CurrentShipping.ShippingName in ('Noble House Ships', 'Fast Service') order by os.CurrentShipping.ShippingName desc");
            Assert.Equal(new[] { "00A0110", "01A0101" }, shipments[0].ShipmentItems.Select(s => s.InventorySerialCode).OrderBy(c => c));
            Assert.Equal(new[] { "02A10101", "03A01010", "04A101010" }, shipments[1].ShipmentItems.Select(s => s.InventorySerialCode).OrderBy(c => c));
            var first = shipments[0].CurrentPaidOrder;
            Assert.Equal(first.PaymentApprovedOrderId, shipments[1].CurrentPaidOrder.PaymentApprovedOrderId);
            // The payment is 300000 plus 10% fast shipping, 30000, for a total of 330000.
            Assert.Equal(300000, first.CurrentOrder.OrderCost);
            Assert.Equal(330000, first.OrderPayment.PaymentAmount);

            var primary = (FastShipping)shipments[0].CurrentShipping;
            Assert.Equal(first.PaymentApprovedOrderId, primary.PrimaryPaidOrderId);
            Assert.Equal("A101A101", primary.TrackingNumber);
            Assert.Equal(30000, primary.ShippingCharges);
            var secondary = (FastShipping)shipments[1].CurrentShipping;
            Assert.Equal("A10101A", secondary.TrackingNumber);
            // The second shipping of the same paid order was added as a secondary, so it has no
            // PrimaryPaidOrderId.
            Assert.Null(secondary.PrimaryPaidOrderId);

            var second = Db.Query<PaymentApprovedOrder>("from PaymentApprovedOrder p where p.PaidByCustomer.CustomerName = 'JimTreasure'").Single();
            // Parcel shipping adds 2% of 70000, which is 1400, so the payment comes to 71400.
            Assert.Equal(70000, second.CurrentOrder.OrderCost);
            Assert.Equal(71400, second.OrderPayment.PaymentAmount);
            Assert.Equal("nokia", second.NotAvailableItemDescriptions.Single().ManufacturerName);
            var parcel = Db.Query<ParcelService>("from ParcelService s where s.PrimaryPaidOrderId = :id", ("id", (object)second.PaymentApprovedOrderId)).Single();
            Assert.True(parcel.IsGiftWrapped);
            Assert.Equal(1400, parcel.ShippingCharges);
        }
    }
}
