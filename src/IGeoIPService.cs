/*
 * Contract for IP-to-country lookups, returning either a code string or the library's Country
 * model.
 */
namespace ServerEngine.GeoIP
{
    public interface IGeoIPService
    {
        public string GetCountryCode(string ip);
        public MaxMind.GeoIP2.Model.Country GetCountry(string ip);
    }
}
