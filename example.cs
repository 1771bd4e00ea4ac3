/*
 * Prints each command-line IP with its country code and country name.
 */
#:project src
using ServerEngine.GeoIP;

IGeoIPService geoIP = new GeoIPService();
foreach (string ip in args)
{
    Console.WriteLine($"{ip}\t{geoIP.GetCountryCode(ip)}\t{geoIP.GetCountry(ip)?.Name}");
}
