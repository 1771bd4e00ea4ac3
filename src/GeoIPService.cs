/*
 * Looks up the country of an IP address in a country database embedded in the assembly. The
 * database is opened once in the constructor, and both lookups share that reader. Addresses
 * starting with "10.9." skip the database. A failed lookup returns a fallback value instead of
 * throwing.
 */
using System;
using System.IO;
using MaxMind.GeoIP2;
using MaxMind.GeoIP2.Model;
using System.Reflection;

namespace ServerEngine.GeoIP
{
    public class GeoIPService : IGeoIPService
    {
        private readonly DatabaseReader _databaseReader;
        private const string GEOIP_RESOURCE = "ServerEngine.GeoIP.GeoData.GeoLite2-Country.mmdb";
        public GeoIPService()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The manifest resource name must include the namespace prefix under which the file is
            // embedded.
            Stream stream = assembly.GetManifestResourceStream(GEOIP_RESOURCE);
            _databaseReader = new DatabaseReader(stream);
        }

        public string GetCountryCode(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress)) return "NA";
            if (ipAddress.StartsWith("10.9.")) return "2B";

            try
            {
                var response = _databaseReader.Country(ipAddress);
                // A found address with no ISO code also maps to "NA", so callers see one value for
                // every miss.
                return response.Country.IsoCode ?? "NA";
            }
            catch (Exception)
            {
                return "NA";
            }
        }

        public Country GetCountry(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress) || ipAddress.StartsWith("10.9.")) return null;

            try
            {
                var response = _databaseReader.Country(ipAddress);
                // Returns null, never a Country without an ISO code. Unlike GetCountryCode,
                // "10.9." addresses also return null here.
                return response.Country.IsoCode == null ? null : response.Country;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
