// Stand-in for the repricer backend (see RepricerBackendHost): listens on the address given as first
// argument (default http://127.0.0.1:18480/) until it is stopped; further arguments give the average
// offer count of a marketplace as MARKETPLACEID=COUNT.
using RepricerBackend;

var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:18480/";
var offerCounts = args.Skip(1).Select(a => a.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
using var host = new RepricerBackendHost(prefix, offerCounts);
Console.WriteLine($"Repricer backend stand-in listening on {prefix}");
await Task.Delay(Timeout.Infinite);
