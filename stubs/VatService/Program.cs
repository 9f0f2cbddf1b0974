// Stand-in for the VAT id confirmation service (see VatServiceHost): listens on the address given as
// first argument (default http://127.0.0.1:18470/) until it is stopped.
using VatService;

var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:18470/";
using var host = new VatServiceHost(prefix);
Console.WriteLine($"VAT id confirmation stand-in listening on {prefix}");
await Task.Delay(Timeout.Infinite);
