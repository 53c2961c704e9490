using System;
using BarcodeModule;

// Example client of BarcodeModule.
//   Example <data> <style> <maxWidth> <maxHeight> <file>   writes a barcode image that fits the box
//   Example scan                                           prints each scan until Enter is pressed
if (args.Length == 5)
{
    var image = new BarcodeImage(300);
    image.LogDataListener += line => Console.WriteLine("log: " + line);
    image.Init();
    image.CreateBarcode(args[0], args[4], int.Parse(args[2]), int.Parse(args[3]),
                        Enum.Parse<BarcodeImage.BarcodeStyle>(args[1], true));
    Console.WriteLine("PixelWidth={0} PixelHeight={1} ErrorCode=0x{2:X8} ErrorString={3}",
                      image.PixelWidth, image.PixelHeight, image.ErrorCode, image.ErrorString);
    return image.ErrorCode == 0 ? 0 : 1;
}
if (args.Length == 1 && args[0] == "scan")
{
    var scanner = new BarcodeScanner();
    scanner.LogDataListener += line => Console.WriteLine("log: " + line);
    scanner.DataReceivedListener += scan => Console.WriteLine("scan: " + scan);
    scanner.Init();
    Console.WriteLine("ComPortToUse={0} ComPortsAvailable={1}", scanner.ComPortToUse, string.Join(",", scanner.ComPortsAvailable));
    if (!scanner.StartScanner())
        return 1;
    Console.WriteLine("Scanning; press Enter to stop.");
    Console.ReadLine();
    scanner.StopScanner();
    return 0;
}
Console.Error.WriteLine("usage: Example <data> <style> <maxWidth> <maxHeight> <file> | Example scan");
return 2;
