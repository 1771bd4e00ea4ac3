/*
 * Tests GeoIPService lookups through the IGeoIPService interface against fixed addresses, covering
 * ISO country codes, full country records and fallback behaviour. Valid public addresses must
 * resolve to their known codes and names. Empty, private-range or unparsable input must make
 * GetCountryCode return a fallback code while GetCountry returns null.
 */
using Xunit;

namespace ServerEngine.GeoIP.Tests
{
    public class GeoIPServiceTests
    {
        private readonly IGeoIPService _geoIP = new GeoIPService();

        [Fact]
        public void GetCountryCode_GivesIsoCodeFromEmbeddedDatabase()
        {
            Assert.Equal("US", _geoIP.GetCountryCode("8.8.8.8"));
            Assert.Equal("CZ", _geoIP.GetCountryCode("83.208.93.244"));
            Assert.Equal("KR", _geoIP.GetCountryCode("110.9.1.1"));
        }

        [Fact]
        public void GetCountry_GivesCountryRecord()
        {
            var country = _geoIP.GetCountry("81.2.69.142");
            Assert.Equal("GB", country.IsoCode);
            Assert.Equal("United Kingdom", country.Name);
            Assert.Equal("US", _geoIP.GetCountry("8.8.10.9")?.IsoCode);
        }

        [Fact]
        public void GetCountryCode_FallsBackForEmptyReservedAndInvalidInput()
        {
            Assert.Equal("NA", _geoIP.GetCountryCode(""));
            // A private-range address gets its own fallback code, different from the code for
            // empty or unparsable input.
            Assert.Equal("2B", _geoIP.GetCountryCode("10.9.0.1"));
            Assert.Equal("NA", _geoIP.GetCountryCode("bogus"));
        }

        [Fact]
        public void GetCountry_IsNullWhereCodeFallsBack()
        {
            Assert.Null(_geoIP.GetCountry(""));
            Assert.Null(_geoIP.GetCountry("10.9.0.1"));
            Assert.Null(_geoIP.GetCountry("bogus"));
        }
    }
}
