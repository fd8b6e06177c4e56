/*
 * Static text helpers used across the FMC. They cover cleaning and stripping markup from strings,
 * joining and splitting on a single character, and reading JSON from StreamingAssets. They also
 * parse flight levels, four-digit Zulu times and flap/THS entries, and format fuel with time.
 * Flap/THS parsing and data-type pairing rely on the patterns in FMCRegex.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public class FMCStringUtility
{
    public static string CleanString(string input)
    {
        // Null and empty inputs are returned unchanged rather than turned into empty strings.
        if (string.IsNullOrEmpty(input))
            return input;

        // Normalize various invisible characters and trim whitespace
        return input
            .Trim()
            .Replace("\u200B", ""); // Remove zero-width spaces
    }

    public static string RemoveRichText(string text)
    {
        // These match the two-character text backslash-n and backslash-t, not actual newline or
        // tab characters.
        if (text.Contains('\\'))
        {
            if (text.Contains(@"\n")){text = text.Replace(@"\n", " ");}
            if (text.Contains(@"\t")){text = text.Replace(@"\t", " ");}
        }
        if (text.Contains('<'))
            text = text.Replace("<", " ");
        if (text.Contains('>'))
            text = text.Replace(">", " ");
        // A single replace pass, so three spaces become two. For example, "<b>HI</b>" comes out as
        // " b HI /b ".
        if (text.Contains("  "))
            text = text.Replace("  ", " ");
        return text;
    }

    public static string SequenceStrings(string[] strings, char sequencer)
    {
        string input = "";
        foreach (string str in strings)
        {
            input += str + sequencer;
        }

        // Drops only the one separator added after the last item. For example, ["A","B"] with '/'
        // gives "A/B", and an empty array gives "".
        if(input.Length > 0 && input[input.Length-1] == sequencer)
        {
            input = input.Remove(input.Length-1, 1);
        }

        return input;
    }

    public static string ReadFMCDataJson(string rootFolderName, string jsonFileName)
    {
        // The file is resolved under the StreamingAssets folder. A missing file and a read error
        // are both logged and return null.
        string path = Path.Combine(Application.streamingAssetsPath, (rootFolderName + "/" + jsonFileName));

        // Check if the file exists
        if (File.Exists(path))
        {
            try
            {
                // Read and return the content of the file
                return File.ReadAllText(path);
            }
            catch (Exception e)
            {
                Debug.LogError($"Error reading JSON file: {e.Message}");
                return null;
            }
        }
        else
        {
            Debug.LogError("JSON file not found in StreamingAssets: " + path);
            return null;
        }
    }
    
    public static bool GetCruiseAltitudeFromValidFlightLevelString(string _FL, out int FL_out)
    {
        // Exactly "FL" followed by three digits. Lowercase "fl350" and "FL35" both fail.
        string cAltRegex = @"^FL[0-9]{3}$";

        bool isItValid = Regex.IsMatch(_FL, cAltRegex);
        if (isItValid)
        {
            // Substring(2, 3) takes the three digits, so "FL350" yields the level 350 rather than
            // feet.
            string levelDigits = _FL.Substring(2, 3);

            FL_out = int.Parse(levelDigits);

            return true;
        }
        else
        {
            FL_out = 0;
            return false;
        }
    }

    /// <summary>
    /// Returns feet as the level times 100, for example "FL350" gives 35000. Returns 0 for any
    /// string not in FLnnn form.
    /// </summary>
    public static int ConvertToCruiseInt(string FL_STRING)
    {
        string cAltRegex = @"^FL[0-9]{3}$";

        bool isItValid = Regex.IsMatch(FL_STRING, cAltRegex);
        if (isItValid)
        {
            string levelDigits = FL_STRING.Substring(2, 3);

            return int.Parse(levelDigits) * 100;
        }
        else
            return 0;
    }

    public static void ExtractFrom_FLAPS_THS(string input, out int Flap, out string THS, out float TRIM)
    {
        THS = Regex.Match(input, FMCRegex._THSRegex).Value;
        // The flap value is whatever remains after removing "/" plus the THS match, and int.Parse
        // throws if that is not a plain integer.
        Flap = int.Parse(input.Replace('/' + THS, string.Empty));
        TRIM = float.Parse(Regex.Match(THS, FMCRegex._floatRegex).Value);
        
        // A THS containing "DN" makes the trim negative. Any other THS keeps it positive.
        int mod = THS.Contains("DN") ? -1 : 1;
        TRIM = TRIM * mod;
        Debug.Log("Extracted flaps:(" + Flap + ") & THS: " + THS + " & TRIM: " + TRIM + $" from parameter {input}.");
    }

    public static int MinutesToHoursMinutes(int mins, out int extraMins)
    {
        // For 135 minutes this returns 2 hours with 15 extra minutes. C# truncation makes a
        // negative input give negative parts.
        extraMins = mins % 60;

        int hrs = mins / 60;
        Debug.Log("Converted " + mins.ToString() + " MINS to " + hrs.ToString() + " HRS " + extraMins.ToString() + " MINS.");

        return hrs;
    }

    public static int GetMinutesFromZuluFormat(string Zulu)
    {
        // The pattern is anchored at the start, so the characters at 0 to 3 that are parsed are
        // always digits.
        string zuluRegex = @"^[0-9]{4}";
        bool isZulu = Regex.IsMatch(Zulu, zuluRegex);
        if (isZulu)
        {
            string hrs = (Zulu[0].ToString() + Zulu[1].ToString());
            Debug.Log("Extracted " + hrs + " hours from " + Zulu + ".");
            string mins = (Zulu[2].ToString() + Zulu[3].ToString());
            Debug.Log("Extracted " + mins + " minutes from " + Zulu + ".");
            int HRS = int.Parse(hrs);
            int MINS = int.Parse(mins);
            // "1230" gives 12 × 60 + 30 = 750. Neither digit pair is range-checked, so "0075"
            // gives 75.
            MINS += 60 * HRS;
            Debug.Log($"Extracted {MINS} minutes from {Zulu}.");
            return MINS;
        }
        else
        {
            Debug.Log("Failed to parse Zulu: " + Zulu);
            // Any input that does not start with four digits returns 0, the same as a valid
            // "0000".
            return 0;
        }
    }

    public static string GET_FUEL_TIME_FORMAT(float FUEL, int HRS, int MIN)
    {
        string parsedHour = HRS.ToString();
        string parsedMinute = MIN.ToString();

        if (parsedHour.Length < 2)
        {
            parsedHour = "0" + parsedHour;
        }

        if (parsedMinute.Length < 2)
        {
            parsedMinute = "0" + parsedMinute;
        }

        // Fuel takes one decimal and each time part is padded to two digits. For example, 12.34, 2
        // and 5 give "12.3/0205".
        return FUEL.ToString("F1") + "/" + parsedHour + parsedMinute;
    }

    /// <summary>
    /// Consecutive separators give empty entries, and a trailing separator adds no empty last
    /// entry. An empty string gives an empty array.
    /// </summary>
    public static string[] Separate(string wholeString, char separator)
    {
        Debug.Log($"About to separate string: {wholeString} with separator: {separator}");
        string partialString = "";
        System.Collections.Generic.List<string> results = new System.Collections.Generic.List<string>();

        int last_index_parameter = wholeString.Length-1;
        for (int i = 0; i <= last_index_parameter; i++)
        {
            // A leading separator adds an empty first entry, so ",A" gives ["", "A"], and "A,B"
            // gives ["A", "B"].
            if (wholeString[i] == separator)
            {
                results.Add(partialString);
                Debug.Log("String Utility Separated: " + partialString);
                partialString = "";
            }
            else
            {
                partialString += wholeString[i];
                if (i == last_index_parameter)
                {
                    results.Add(partialString);
                    partialString = "";
                }
            }
        }

        if (results.Count > 0) Debug.Log("String Utility Separated: " + results[results.Count-1]);

        return results.ToArray();
    }
    
    public static StringFMCDataPair GetFmcDataPair(string input)
    {
        return FMCRegex.GetMatchingFMCDataTypeForString(input);
    }
    /// <summary>
    /// Returns one pair per input, in input order.
    /// </summary>
    public static StringFMCDataPair[] GetFMCDataPair(string[] inputs)
    {
        var returns = new System.Collections.Generic.List<StringFMCDataPair>();
        foreach (var input in inputs)
        {
            returns.Add(FMCRegex.GetMatchingFMCDataTypeForString(input));
            Debug.Log($"Paired {returns[^1].rawString} as {returns[^1].fmcData}");
        }
        return returns.ToArray();
    }
    
    public static FMCInputProcessor.FMCDataType GetFMCDataForString(string input)
    {
        return FMCRegex.GetMatchingFMCDataTypeForString(input).fmcData;
    }
}
