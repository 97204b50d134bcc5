/*
 * Tests run modNmea2Kml.Main on .nmea files written to a new temporary folder and check the
 * coordinates in the .kml files it leaves there. Convert makes that folder the current directory,
 * since Main takes no paths. xUnit builds one instance per test, so each test gets its own folder.
 * Dispose restores the starting directory before deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace mdNmea2Kml.Tests
{
    // One class, since each test changes the current directory.
    public class modNmea2KmlTests : IDisposable
    {
        private readonly string sFolder = Directory.CreateTempSubdirectory("mdNmea2Kml").FullName;
        private readonly string sStart = Directory.GetCurrentDirectory();

        public void Dispose()
        {
            Directory.SetCurrentDirectory(sStart);
            Directory.Delete(sFolder, true);
        }

        private static string Fix(string sStatus, string sLatitude, string sLongitude, string sSpeed)
        {
            // Only status, position and speed vary; time, course, date and checksum stay fixed.
            return "$GPRMC,123519," + sStatus + "," + sLatitude + "," + sLongitude + "," + sSpeed + ",084.4,230394,003.1,W*6A\r\n";
        }

        // Runs the program in the temporary folder and returns each .kml file's coordinates by file name.
        private Dictionary<string, string[]> Convert()
        {
            Directory.SetCurrentDirectory(sFolder);
            modNmea2Kml.Main();
            return Directory.GetFiles(sFolder, "*.kml").ToDictionary(Path.GetFileName, sKml =>
            {
                string sText = File.ReadAllText(sKml);
                int iStart = sText.IndexOf("<coordinates>") + "<coordinates>".Length;
                // Splitting on newlines with trimming drops carriage returns and indentation,
                // leaving one "longitude,latitude,value" entry per point.
                return sText.Substring(iStart, sText.IndexOf("</coordinates>") - iStart).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            });
        }

        [Fact]
        public void ConvertsEveryNmeaFileToKml()
        {
            // Only the first line should survive: the void (V) fix, the GGA sentence, the fix
            // without a position and the cut-off line are dropped.
            File.WriteAllText(Path.Combine(sFolder, "north.nmea"), Fix("A", "4830.000,N", "01115.000,E", "022.4") + Fix("V", "4900.000,N", "01200.000,E", "001.0") + "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47\r\n" + Fix("A", ",", ",", "000.0") + "$GPRMC,123520,A,4830.0");
            File.WriteAllText(Path.Combine(sFolder, "south.nmea"), Fix("A", "3345.000,S", "07015.000,W", "000.5"));
            File.WriteAllText(Path.Combine(sFolder, "other.txt"), Fix("A", "4830.000,N", "01115.000,E", "022.4"));

            var kml = Convert();

            Assert.Equal(new[] { "north.kml", "south.kml" }, kml.Keys.OrderBy(s => s));
            // 4830.000,N gives 48 + 30/60 = 48.5, and the third value is expected to be ten times
            // the speed field, so 022.4 gives 224.
            Assert.Equal(new[] { "11.25,48.5,224" }, kml["north.kml"]);
            Assert.Equal(new[] { "-70.25,-33.75,5" }, kml["south.kml"]);
        }

        [Fact]
        public void KeepsEverySecondFixOfAFileOver5300000Bytes()
        {
            using (var sw = File.CreateText(Path.Combine(sFolder, "large.nmea")))
            {
                for (int i = 1; i <= 4; i++)
                    sw.Write(Fix("A", "4830.000,N", "0" + (10 + i) + "30.000,E", "001.0"));
                // This sentence pushes the file past 5,300,000 bytes, so of the fixes at 11.5,
                // 12.5, 13.5 and 14.5 degrees east only the second and fourth are kept.
                sw.Write("$GPGSV," + new string('0', 5300000) + "\r\n");
            }

            Assert.Equal(new[] { "12.5,48.5,10", "14.5,48.5,10" }, Convert()["large.kml"]);
        }
    }
}
