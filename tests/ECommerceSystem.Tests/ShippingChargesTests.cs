/*
 * Checks the charges of the two shipping kinds that ProvideShippingInformation returns. Parcel
 * charges 2% of the amount and fast charges 10%, each plus STANDARDRATE, and gift wrapping leaves
 * the charge unchanged.
 */
using ECommerceSystem.Domain;
using Xunit;

namespace ECommerceSystem.Tests
{
    public class ShippingChargesTests
    {
        [Fact]
        public void ParcelChargesTwoPercentAndFastTenPercentPlusTheRate()
        {
            var seller = new ECommerceSellerSystem();

            // The first flag chooses fast shipping and the second chooses gift wrapping; 1000 ×
            // 0.02 = 20.
            var parcel = seller.ProvideShippingInformation(1000, false, false);
            Assert.IsType<ParcelService>(parcel);
            Assert.Equal(20, parcel.ShippingCharges, 6);
            Assert.False(((ParcelService)parcel).IsGiftWrapped);

            var wrapped = seller.ProvideShippingInformation(1000, false, true);
            Assert.True(((ParcelService)wrapped).IsGiftWrapped);
            Assert.Equal(20, wrapped.ShippingCharges, 6);

            var fast = seller.ProvideShippingInformation(1000, true, true);
            Assert.IsType<FastShipping>(fast);
            Assert.Equal(100, fast.ShippingCharges, 6);

            // With STANDARDRATE 5 on an amount of 200, parcel comes to 4 + 5 = 9 and fast comes to
            // 20 + 5 = 25.
            var rated = new ParcelService { STANDARDRATE = 5 };
            rated.CalculateShippingCharges(200);
            Assert.Equal(9, rated.ShippingCharges, 6);
            var fastRated = new FastShipping { STANDARDRATE = 5 };
            fastRated.CalculateShippingCharges(200);
            Assert.Equal(25, fastRated.ShippingCharges, 6);
        }
    }
}
