/*
 * Converts raw WMI property values into display-ready values: null-tolerant string and integer
 * conversions, DMTF date strings into DateTime, byte counts into sized text, camel-case names into
 * spaced words, and string arrays into one comma-separated line. All members are static and keep
 * no state, so calls can come in any order. The date parsers return DateTime.MinValue instead of
 * throwing for most bad input. ToString and ToInteger map null to an empty string or 0, which lets
 * callers such as the printer reader treat absent properties as blanks.
 */
using System;
using System.Linq;
using System.Management;
using NetworkAssetManager.General;
using System.Text.RegularExpressions;

namespace NetworkAssetManager.WMI
{
    class WMIUtil
    {
        /// <summary>
        /// Split a CamelCaseString into Camel Case String
        /// </summary>
        /// <param name="inputCamelCaseString"></param>
        /// <returns></returns>
        public static string SplitCamelCase(string inputCamelCaseString)
        {
            // The first pass puts a space before each capital that starts a lowercase run, then
            // trims the leading space: "OutputBinFull" becomes "Output Bin Full".
            string s = Regex.Replace(inputCamelCaseString, @"([A-Z][a-z])", " $1", RegexOptions.Compiled).Trim();
            // The second pass separates a pair of capitals from what comes before it. "IOActive"
            // is "IO Active" after the first pass and stays that way, and a name with no lowercase
            // letters, such as "NA", is returned as is.
            return Regex.Replace(s, @"([A-Z][A-Z])", " $1", RegexOptions.Compiled).Trim();
        }

        /// <summary>
        /// Converts the string date from DMTF to a proper DateTime object, returns DateTime.MinValue if date is not valid.
        /// To Convert carefully look for the two digit month numbers, '01' is for Jan and '00' means null or not defined
        /// Date Sample :20070322151600.000000+330    
        /// </summary>
        /// <param name="dmtfDate"></param>
        /// <returns></returns>
        public static DateTime ToShortDateTime(string dmtfDate)
        {
            DateTime initializer = DateTime.MinValue;
            int yearPart = initializer.Year;
            int monthPart = initializer.Month;
            int dayPart = initializer.Day;
            string str = dmtfDate;
            DateTime datetime = DateTime.MinValue;
            string tempString = String.Empty;

            if (str == null) return DateTime.MinValue;
            if (str.Length == 0) return DateTime.MinValue;
            // Only an eight-character yyyymmdd date is accepted. A full DMTF timestamp such as the
            // sample above is longer and returns MinValue here, so it needs ToDateTime.
            if (str.Length != 8) return DateTime.MinValue;
            try
            {
                tempString = str.Substring(0, 4);
                // A field of asterisks counts as unset and keeps the part taken from
                // DateTime.MinValue, so "****0322" gives 22 March of year 1.
                if ("****" != tempString) yearPart = Int32.Parse(tempString);
                tempString = str.Substring(4, 2);
                if ("**" != tempString) monthPart = Int32.Parse(tempString);
                tempString = str.Substring(6, 2);
                if ("**" != tempString) dayPart = Int32.Parse(tempString);
                // Int32.Parse accepts a sign, so a field such as "-001" parses and is then
                // rejected here.
                if (yearPart < 0 || monthPart < 0 || dayPart < 0) return DateTime.MinValue;
                // Inside the try, so a month of "00" or a day out of range returns MinValue.
                datetime = new DateTime(yearPart, monthPart, dayPart, 0, 0, 0, 0);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }

            return datetime;
        }

        /// <summary>
        /// Converts the string date from DMTF to a proper DateTime object, returns DateTime.MinValue if date is not valid.
        /// To Convert carefully look for the two digit month numbers, '01' is for Jan and '00' means null or not defined
        /// Date Sample :20070322151600.000000+330    
        /// </summary>
        /// <param name="dmtfDate"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(string dmtfDate)
        {
            DateTime initializer = DateTime.MinValue;
            int yearPart = initializer.Year;
            int monthPart = initializer.Month;
            int dayPart = initializer.Day;
            int hourPart = initializer.Hour;
            int minutePart = initializer.Minute;
            int secondPart = initializer.Second;
            long ticksPart = 0;
            string str = dmtfDate;
            DateTime datetime = DateTime.MinValue;
            string tempString = String.Empty;

            if (str == null) return DateTime.MinValue;
            if (str.Length == 0) return DateTime.MinValue;
            try
            {
                // Fields sit at fixed offsets in yyyymmddHHMMSS.mmmmmmsUUU: the sample
                // 20070322151600.000000+330 reads as 2007-03-22 15:16:00 with zero microseconds. A
                // string too short for any field throws inside the try and returns MinValue.
                tempString = str.Substring(0, 4);
                if ("****" != tempString) yearPart = Int32.Parse(tempString);
                tempString = str.Substring(4, 2);
                if ("**" != tempString) monthPart = Int32.Parse(tempString);
                tempString = str.Substring(6, 2);
                if ("**" != tempString) dayPart = Int32.Parse(tempString);
                tempString = str.Substring(8, 2);
                if ("**" != tempString) hourPart = Int32.Parse(tempString);
                tempString = str.Substring(10, 2);
                if ("**" != tempString) minutePart = Int32.Parse(tempString);
                tempString = str.Substring(12, 2);
                if ("**" != tempString) secondPart = Int32.Parse(tempString);
                tempString = str.Substring(15, 6);
                // The six digits are microseconds, and one microsecond is ten ticks, so 000250
                // adds 2500 ticks.
                if ("******" != tempString) ticksPart = Int64.Parse(tempString) * 10;
                if (yearPart < 0 || monthPart < 0 || dayPart < 0 || hourPart < 0 || minutePart < 0 || secondPart < 0 || ticksPart < 0) return DateTime.MinValue;
                // Inside the try, so out-of-range parts such as a "00" month return MinValue.
                datetime = new DateTime(yearPart, monthPart, dayPart, hourPart, minutePart, secondPart, 0);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }

            // The constructor call above passes zero milliseconds, so the sub-second part is added
            // here as ticks.
            datetime = datetime.AddTicks(ticksPart);

            // The local UTC offset is taken for the parsed moment itself, so the daylight-saving
            // rule for that date applies rather than today's.
            TimeSpan tickOffset = TimeZone.CurrentTimeZone.GetUtcOffset(datetime);
            int OffsetMinutes = 0;
            int OffsetToBeAdjusted = 0;
            long LocalOffsetMinutes = tickOffset.Ticks / TimeSpan.TicksPerMinute;

            // Three asterisks in the offset field mean no offset, and the time is returned as
            // written.
            tempString = str.Substring(22, 3);
            if (tempString != "***")
            {
                // Reads the sign and the digits together, so "+330" parses to 330 and "-300" to
                // -300; a field that cannot be parsed counts as a zero offset.
                tempString = str.Substring(21, 4);
                try
                {
                    OffsetMinutes = Int32.Parse(tempString);
                }
                catch (Exception)
                {
                    OffsetMinutes = 0;
                }
                // Shifts from the source offset to the local one. With the sample's +330 and a
                // local offset of +60, the time moves by -270 minutes, from 15:16 to 10:46.
                OffsetToBeAdjusted = (int)(LocalOffsetMinutes - OffsetMinutes);
                datetime = datetime.AddMinutes(OffsetToBeAdjusted);
            }

            return datetime;
        }

        public static string ToString(object data)
        {
            string dataString = string.Empty;
            // Null gives an empty string, and anything else gives its ToString text without
            // surrounding whitespace, so missing WMI properties read as blanks.
            if (data != null)
            {
                dataString = data.ToString();
                dataString = dataString.Trim();
            }
            else
            {
                dataString = "";//return a blank if data is not valid
            }
            return dataString;
        }

        public static int ToInteger(object data)
        {
            int dataInteger = 0;
            if (data != null)
            {
                // Convert.ToInt32 throws for values that do not fit in an int or cannot be
                // converted; nothing here catches that, so callers must.
                dataInteger = Convert.ToInt32(data);
            }
            else
            {
                dataInteger = 0;//return zero if data is not valid
            }
            return dataInteger;
        }

        public static string ConvertSizetoString(System.UInt64 value, bool rounded, Units unit)
        {
            // Uses binary multiples by default. The rounded mode switches only GB and TB to powers
            // of 1000 and drops decimals, while KB and MB keep dividing by 1024.
            double GB = Math.Pow(1024, 3);
            double TB = Math.Pow(1024, 4);
            double dblResult = 0.0;
            string formattedString = string.Empty;
            string formatField = string.Empty;

            if (rounded)
            {
                formatField = "{0:0}";
                GB = Math.Pow(1000, 3);
                TB = Math.Pow(1000, 4);
            }
            else
            {
                formatField = "{0:0.##}";
            }

            if (unit == Units.Auto)
            {
                // The range ends overlap and the first matching branch wins, so exactly 1048576
                // bytes prints as "1024 KBs", and values under 1024 print as bytes. Unrounded,
                // 1536 gives "1.5 KBs".
                if (value >= 1024 && value <= 1048576)
                {
                    dblResult = (double)value / 1024;
                    formattedString = String.Format(formatField, dblResult) + " KBs";
                }
                else if (value >= 1048576 && value <= GB)
                {
                    dblResult = (value / 1048576.0);
                    formattedString = String.Format(formatField, dblResult) + " MBs";
                }
                else if (value >= GB && value <= TB)
                {
                    // For example, 500000000000 bytes gives "465.66 GBs" unrounded and "500 GBs"
                    // rounded.
                    dblResult = (value / GB);
                    formattedString = String.Format(formatField, dblResult) + " GBs";
                }
                else if (value >= TB)
                {
                    dblResult = (value / TB);
                    formattedString = String.Format(formatField, dblResult) + " TBs";
                }
                else
                {
                    formattedString = value.ToString() + " bytes";
                }
            }
            else
            {
                // A unit with no case here leaves the result as an empty string.
                switch (unit)
                {
                    case Units.B:
                        {
                            formattedString = value.ToString() + " bytes";
                            break;
                        }
                    case Units.KB:
                        {
                            dblResult = (value / 1024.0);
                            formattedString = String.Format(formatField, dblResult) + " KBs";
                            break;
                        }
                    case Units.MB:
                        {
                            dblResult = (value / 1048576.0);
                            formattedString = String.Format(formatField, dblResult) + " MBs";
                            break;
                        }
                    case Units.GB:
                        {
                            dblResult = (value / GB);
                            formattedString = String.Format(formatField, dblResult) + " GBs";
                            break;
                        }
                }
            }

            return formattedString;
        }

        public static string ToStringCamelCase(object data)
        {
            string dataString = string.Empty;
            if (null == data)
            {
                return "";
            }

            dataString = data.ToString();
            dataString = dataString.Trim();

            // The same two-pass split as SplitCamelCase, applied to the trimmed text of any
            // object.
            string s = Regex.Replace(dataString, @"([A-Z][a-z])", " $1", RegexOptions.Compiled).Trim();
            return Regex.Replace(s, @"([A-Z][A-Z])", " $1", RegexOptions.Compiled).Trim();
        }

        /// <summary>
        /// Converts a string Array to string by concatenating the string arrays. Items are separated by a comma(,)
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        public static string StringArrayToString(object objects)
        {
            string returnString = string.Empty;
            // The object must be a string array: any other type throws InvalidCastException, and
            // null throws when the loop starts.
            string[] stringArray = (string[])objects;
            foreach (string str in stringArray)
            {
                // Each item gets a trailing comma and space, and the TrimEnd below removes the
                // last pair, so {"a","b"} gives "a, b" and an empty array gives an empty string.
                returnString = returnString + str + ", ";
            }
            //Trim the last occurance of comma and Space
            returnString = returnString.TrimEnd(new char[] { ',', ' ' });
            return returnString;
        }
    }
}
