/*
 * Converts every *.nmea file in the current directory into a .kml file of the same name, drawing
 * one line from the valid $GPRMC fixes. Each file is read line by line, and chosen fixes are
 * written in order into a single coordinates block. Large files are thinned by keeping only every
 * j-th valid fix.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Globalization;
using System.IO;
using System.Security;

namespace mdNmea2Kml
{
    // Convert NMEA files (generally concatenated $GPRMC messages) to a .KML (XML) file for Google Earth
    [StandardModule()]
    sealed partial class modNmea2Kml
    {
        [STAThread]
        public static void Main()
        {
            double Latitude, Longitude;
            int j;
            long k;
            string[] sFields;
            string sLine;
            StreamReader srMessages;
            StreamWriter srKml;
            // Only the top-level directory is searched, and an existing .kml with the same base
            // name is overwritten.
            foreach (string sFile in Microsoft.VisualBasic.FileIO.FileSystem.GetFiles(".", Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, "*.nmea"))
            {
                using (srMessages = File.OpenText(sFile))
                using (srKml = File.CreateText(Path.ChangeExtension(sFile, "kml")))
                {
                    // j is the sampling stride: one step per started 5,300,000 bytes. For example,
                    // 12,000,000 bytes gives Int(2.26)+1 = 3, so every third valid fix is kept,
                    // while files under 5,300,000 bytes keep every fix.
                    j = checked((int)Math.Round(Conversion.Int(Microsoft.VisualBasic.FileIO.FileSystem.GetFileInfo(sFile).Length / 5300000.0) + 1.0));
                    // k counts valid fixes per file, so it restarts at zero for each file.
                    k = 0L;
                    srKml.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                    srKml.WriteLine("<kml xmlns=\"http://earth.google.com/kml/2.2\">");
                    srKml.WriteLine("  <Document>");
                    srKml.WriteLine("    <name>NMEA</name>");
                    // KML colors are aabbggrr, so ff0000ff is an opaque red line and 7dff0000 is a
                    // semi-transparent blue fill.
                    srKml.WriteLine("    <Style id=\"redLineBluePoly\">");
                    srKml.WriteLine("      <LineStyle>");
                    srKml.WriteLine("        <color>ff0000ff</color>");
                    srKml.WriteLine("        <width>4</width>");
                    srKml.WriteLine("      </LineStyle>");
                    srKml.WriteLine("      <PolyStyle>");
                    srKml.WriteLine("        <color>7dff0000</color>");
                    srKml.WriteLine("      </PolyStyle>");
                    srKml.WriteLine("    </Style>");
                    srKml.WriteLine("  <Placemark>");
                    // The file path is escaped because characters such as & or < would break the
                    // XML.
                    srKml.WriteLine("    <name>" + SecurityElement.Escape(sFile) + "</name>");
                    srKml.WriteLine("    <visibility>1</visibility>");
                    srKml.WriteLine("    <description>" + SecurityElement.Escape(sFile) + "</description>");
                    srKml.WriteLine("    <styleUrl>#redLineBluePoly</styleUrl>");
                    srKml.WriteLine("    <LineString>");
                    srKml.WriteLine("      <extrude>1</extrude>");
                    srKml.WriteLine("      <tessellate>1</tessellate>");
                    srKml.WriteLine("      <altitudeMode>relativeToGround</altitudeMode>");
                    // Write, not WriteLine, puts the first coordinate on the same line as the
                    // opening tag.
                    srKml.Write("      <coordinates>");
                    while (!srMessages.EndOfStream)
                    {
                        sLine = srMessages.ReadLine();
                        if (sLine.StartsWith("$GPRMC"))
                        {
                            sFields = sLine.Split(',');
                            // The checks make index 7 exist and keep the Substring calls below in
                            // range; a status field other than "A" drops the fix.
                            if (sFields.Length > 7 && sFields[3].Length >= 2 && sFields[5].Length >= 3 && Operators.CompareString(sFields[2], "A", false) == 0)
                            {
                                k = checked(k + 1L);
                                // Only fixes whose count is a multiple of j are written, so with
                                // j=3 the 3rd, 6th and 9th are kept.
                                if (k % j == 0L)
                                {
                                    if (Operators.CompareString(sFields[4], "N", false) == 0)
                                    {
                                        // ddmm.mmmm becomes degrees, for example "4807.038" gives
                                        // 48 + 7.038/60 = 48.1173.
                                        Latitude = Conversion.Val(sFields[3].Substring(0, 2)) + Conversion.Val(sFields[3].Substring(2)) / 60.0;
                                    }
                                    else
                                    {
                                        // Any hemisphere other than "N", including an empty one,
                                        // is treated as south.
                                        Latitude = -Conversion.Val(sFields[3].Substring(0, 2)) - Conversion.Val(sFields[3].Substring(2)) / 60.0;
                                    }
                                    if (Operators.CompareString(sFields[6], "E", false) == 0)
                                    {
                                        // Longitude uses three degree digits, for example
                                        // "01131.000" gives 11 + 31/60 = 11.5167, and anything
                                        // other than "E" is treated as west.
                                        Longitude = Conversion.Val(sFields[5].Substring(0, 3)) + Conversion.Val(sFields[5].Substring(3)) / 60.0;
                                    }
                                    else
                                    {
                                        Longitude = -Conversion.Val(sFields[5].Substring(0, 3)) - Conversion.Val(sFields[5].Substring(3)) / 60.0;
                                    }
                                    // Val reads the leading number, so "022.4" gives 224 and an
                                    // empty field gives 0.
                                    var Altitude = checked((int)Math.Round(10.0 * Conversion.Val(sFields[7])));
                                    // KML expects longitude,latitude,altitude, and the invariant
                                    // culture keeps '.' as the decimal separator in every locale.
                                    srKml.WriteLine(Longitude.ToString(CultureInfo.InvariantCulture).Trim() + "," + Latitude.ToString(CultureInfo.InvariantCulture).Trim() + "," + Altitude.ToString(CultureInfo.InvariantCulture).Trim());
                                }
                            }
                        }
                    }
                    // The closing tags are always written, so a file with no usable fixes still
                    // yields well-formed KML with empty coordinates.
                    srKml.WriteLine(" </coordinates>");
                    srKml.WriteLine("    </LineString>");
                    srKml.WriteLine("  </Placemark>");
                    srKml.WriteLine("  </Document>");
                    srKml.WriteLine("</kml>");
                    srMessages.Close();
                    srKml.Close();
                }
            }
        }
    }
}
