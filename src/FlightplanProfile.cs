/*
 * Holds the flight plan values that FMC line entries write and read: flight number, route airports
 * (kept in a FlightplanRoute), runway, procedures, temperatures, altitudes, V-speeds, fuel and
 * weights. SetData takes a channel and the raw entry text, parses it the way that channel needs
 * and stores the result, then logs the write. Parsing uses '/' splitting, regex matching or int
 * and float parsing. GetDataString reads back the airport channels, and Erase clears a subset of
 * channels. Parse errors are not caught here, so malformed text throws out of SetData, sometimes
 * after part of an entry has been stored.
 */
using Code.AMFMC_Code.Flight_Plan;
using System.Text.RegularExpressions;
using UnityEngine;

public class FlightplanProfile
{
    /// <summary>
    /// Public, so other code can write it directly; the SetFlightNumber channel stores the entry
    /// unchanged, and Erase sets it to an empty string, not null.
    /// </summary>
    public string _flightNumber = "SVA123";
    /// <summary>
    /// Created with the profile and never replaced, so GetRoute hands out the same FlightplanRoute
    /// that SetData, GetDataString and Erase update.
    /// </summary>
    private FlightplanRoute _route = new FlightplanRoute();

    /// <summary>
    /// Public as well as behind Get/SetDepartureRunway; the SetRunway channel stores the raw entry,
    /// and Erase resets it to an empty string.
    /// </summary>
    public string _departureRunway = "";
    /// <summary>
    /// These three are plain text filled together by SetAltCoRouteID, with no airport lookup behind
    /// them, unlike the company route held in _route.
    /// </summary>
    private string _AltCoRouteID = "";
    private string _AltCoRouteDep = "";
    private string _AltCoRouteArr = "";
    private string _departureSID = "";
    private string _arrivalSTAR = "";
    private string _departure_sid_trans = "";

    /// <summary>
    /// Holds the flight level number; besides SetCruiseFL, SetData writes it from the SetCruiseTemp
    /// channel when that entry is a valid flight level.
    /// </summary>
    private int cruiseFL = 0;

    private int _groundTemperature = 0;
    private int flexTemp = 0;
    private int CruiseTemp = 0;

    private int takeOffFlaps = 0;
    private float takeoffTrim = 0; //adjusted trim alpha value
    private float takeoffTrimHorizontalStabilizer = 0; //THS

    private int _tropoAltitude = 0;
    private int _transAltitude = 0;
    private int _engOutAccAltitude = 0;

    /// <summary>
    /// Block and taxi fuel are stored exactly as float.Parse reads the entry, with no unit
    /// conversion.
    /// </summary>
    private float blockFuel = 0;
    private float taxiFuel = 0;

    private int _costIndex = 65;
    public float _flightStraightLineDistance = 0;

    private int _v1 = 0;
    private int _vr = 0;
    private int _v2 = 0;

    private int _paxCount = 7;
    private float _pax_wgt_kg_single = 104;
    private float _cargo_kg = 0;

    private float trip_fuel = 0;
    private int trip_time_minutes = 0;
    /// <summary>
    /// Public fields that also have setters; the SetAltnTime and SetFinalTime channels fill each
    /// fuel and minutes pair from one "fuel/time" entry.
    /// </summary>
    public int alternate_time_minutes = 0;
    public float alternate_fuel = 0;
    public float final_fuel = 0;
    public int final_time_minutes = 0;
    /// <summary>
    /// Both come from one "zfw/cg" entry, so the SetZfwZfwcg channel writes them together.
    /// </summary>
    private float zeroFuelWeight = 0;
    private float zeroFuelWeightCG = 0;

    public string GetFlightNumber()
    {
        return _flightNumber;
    }

    public FlightplanRoute GetRoute()
    {
        return _route;
    }

    public string GetDepartureRunway()
    {
        return _departureRunway;
    }

    public void SetDepartureRunway( string rwy )
    {
        _departureRunway = rwy;
    }

    public string GetAltCoRouteID()
    {
        return _AltCoRouteID;
    }

    public string GetAltCoRouteDep()
    {
        return _AltCoRouteDep;
    }

    public string GetAltCoRouteArr()
    {
        return _AltCoRouteArr;
    }

    public void SetAltCoRouteID( string _id, string coDep, string coArr)
    {
        _AltCoRouteID = _id;
        _AltCoRouteDep = coDep;
        _AltCoRouteArr = coArr;
    }


    public string GetDepartureSID()
    {
        return _departureSID;
    }

    public void SetDepartureSID( string sid )
    {
        _departureSID = sid;
    }

    public string GetArrivalSTAR()
    {
        return _arrivalSTAR;
    }

    public void SetArrivalSTAR( string star )
    {
        _arrivalSTAR = star;
    }

    public string GetDepartureSID_trans()
    {
        return _departure_sid_trans;
    }

    public void SetDepartureSID_trans( string trans ) {
        _departure_sid_trans = trans;
    }

    public int GetCruiseFL()
    {
        return cruiseFL;
    }

    public string GetCruiseFLFormatted()
    {
        // The value is kept as the flight level number; for example 350 gives "FL350".
        return "FL" + cruiseFL;
    }

    public void SetCruiseFL( int FL )
    {
        cruiseFL = FL;
    }

    public int GetGroundTemperature()
    {
        return _groundTemperature;
    }

    public void SetGroundTemp(int temp)
    {
        _groundTemperature = temp;
    }

    public int GetFlexTemp()
    {
        return flexTemp;
    }

    public void SetFlexTemp( int temp )
    {
        flexTemp = temp;
    }

    public int GetCruiseTemp()
    {
        return CruiseTemp;
    }

    public void SetCruiseTemp( int temp )
    {
        CruiseTemp = temp;
    }

    public int GetTropoAltitude()
    {
        return _tropoAltitude;
    }

    public void SetTropoAltitude( int tropo )
    {
        _tropoAltitude = tropo;
    }

    public int GetTransAltitude()
    {
        return _transAltitude;
    }

    public void SetTransAltitude( int trans )
    {
        _transAltitude = trans;
    }

    public int GetEngOutAccAltitude()
    {
        return _engOutAccAltitude;
    }

    public void SetEngOutAccAltitude( int accAlt )
    {
        _engOutAccAltitude = accAlt;
    }

    public int GetTakeoffFlaps()
    {
        return takeOffFlaps;
    }

    public void SetTakeoffFlaps( int flap )
    {
        takeOffFlaps = flap;
    }

    public void SetTakeoffTrim( float t )
    {
        takeoffTrim = t;
    }

    public float GetTHS()
    {
        return takeoffTrimHorizontalStabilizer;
    }

    public void SetTHS(float _ths)
    {
        takeoffTrimHorizontalStabilizer = _ths;
    }

    public float GetBlockFuel()
    {
        return blockFuel;
    }

    public void SetBlockFuel( float block )
    {
        blockFuel = block;
    }

    public float GetTaxiFuel()
    {
        return taxiFuel;
    }

    public void SetTaxiFuel ( float taxi )
    {
        taxiFuel = taxi;
    }

    public int GetCostIndex()
    {
        return _costIndex;
    }

    public void SetCostIndex(int cost)
    {
        _costIndex = cost;
    }

    public int GetV1() { 
        return _v1;
    }

    public void SetV1( int v1)
    {
        _v1 = v1;
    }

    public int GetVR()
    {
        return _vr;
    }

    public void SetVR( int vr )
    {
        _vr = vr;
    }

    public int GetV2()
    {
        return _v2;
    }

    public void SetV2( int v2)
    {
        _v2 = v2;
    }

    public int GetPaxCount()
    {
        return _paxCount;
    }

    public void SetPaxCount(int px)
    {
        _paxCount = px;
    }

    public float GetSinglePaxWeightKg()
    {
        return _pax_wgt_kg_single;
    }

    /// <summary>
    /// Private, so the per-passenger weight can change only from inside this class.
    /// </summary>
    private void SetPaxWeightKg(float kg)
    {
        _pax_wgt_kg_single = kg;
    }

    public float GetCargo_kg()
    {
        return _cargo_kg;
    }

    public void SetCargo_kg(float kg)
    {
        _cargo_kg = kg;
    }

    public float GetTrip_fuel()
    {
        return trip_fuel;
    }

    public void SetTrip_fuel( float fuel )
    {
        trip_fuel = fuel;
    }

    public int GetTripTimeMinutes()
    {
        return trip_time_minutes;
    }

    public void SetTripTimeMinutes( int time )
    {
        trip_time_minutes = time;
    }

    public int GetAlternateTimeMinutes()
    {
        return alternate_time_minutes;
    }

    public void SetAlternateTimeMinutes(int time)
    {
        alternate_time_minutes = time;
    }

    public float GetAlternateFuel()
    {
        return alternate_fuel;
    }

    public void SetAlternateFuel(float fuel)
    {
        alternate_fuel = fuel;
    }

    public float GetFinalFuel()
    {
        return final_fuel;
    }

    public void SetFinalFuel( float final )
    {
        final_fuel = final;
    }

    public int GetFinalTimeMinutes()
    {
        return final_time_minutes;
    }

    public void SetFinalTimeMinutes(int time)
    {
        final_time_minutes = time;
    }

    public float GetZeroFuelWeight()
    {
        return zeroFuelWeight;
    }

    public float GetZeroFuelWeightCG()
    {
        return zeroFuelWeightCG;
    }

    public void SetZeroFuelWeight(float zfw)
    {
        zeroFuelWeight = zfw;
    }

    public void SetZeroFuelWeightCG(float cg)
    {
        zeroFuelWeightCG = cg;
    }

    /// <summary>
    /// The channel decides how the entry is parsed and where the result is stored; the case
    /// comments below note which bad entries throw and what has already been written by then.
    /// </summary>
    public void SetData(FmclrButton.FmcFunc channel, string input)
    {
        // The split runs for every channel before the switch, but only the fuel/time and ZFW cases
        // read its pieces.
        string[] lsk_input_array =  FMCStringUtility.Separate(input, '/'); //string separated by "/" 
        //Rarely used, but 3 separate inputs are always possible.
        string msg = input;
        switch (channel)
        {
            case FmclrButton.FmcFunc.SetDepartureArrival:
                // With no regex match nothing is written. With exactly one match the departure is
                // stored and then [1] throws. Any matches past the second are ignored.
                MatchCollection airportMatches = Regex.Matches(input, FMCRegex._airportRegex);
                _route.SetDepartureAirport(AirportsDB.GetAirport(airportMatches[0].Value));
                _route.SetArrivalAirport(AirportsDB.GetAirport( airportMatches[1].Value ));
                Debug.Log(string.Format("FP DEP/ARR: {0} & {1}", _route.GetDepartureAirport(), _route.GetArrivalAirport()));
                break;
            case FmclrButton.FmcFunc.SetDepartureAirport:
                _route.SetDepartureAirport(AirportsDB.GetAirport( input ));
                break;
            case FmclrButton.FmcFunc.SetArrivalAirport:
                _route.SetArrivalAirport(AirportsDB.GetAirport(input));
                break;
            case FmclrButton.FmcFunc.SetAlternateAirport:
                _route.SetAlternateAirport(AirportsDB.GetAirport(input));
                break;
            case FmclrButton.FmcFunc.SetRunway:
                _departureRunway = input;
                break;
            case FmclrButton.FmcFunc.SetDepSid:
                _departureSID = input;
                break;
            case FmclrButton.FmcFunc.SetCostIndex:
                // int.Parse throws on non-numeric text and accepts any int, so the cost index gets
                // no range check.
                _costIndex = int.Parse(input);
                break;
            case FmclrButton.FmcFunc.SetCruiseTemp:
                // An entry that is not a valid flight level leaves cruiseFL unchanged instead of
                // throwing.
                bool validLevel = FMCStringUtility.GetCruiseAltitudeFromValidFlightLevelString(input, out int cruiseAltitude);
                if (validLevel) cruiseFL = cruiseAltitude;
                break;
            case FmclrButton.FmcFunc.SetFlightNumber:
                _flightNumber = input;
                break;
            case FmclrButton.FmcFunc.SetTransitionAltitude:
                // The altitude and temperature channels here parse the same way: plain integers,
                // no range check, and an exception on bad text.
                _transAltitude = int.Parse(input);
                break;
            case FmclrButton.FmcFunc.SetEngineOutAcc:
                _engOutAccAltitude = int.Parse(input);
                break;
            case FmclrButton.FmcFunc.SetFlexTemp:
                flexTemp = int.Parse(input);
                break;
            case FmclrButton.FmcFunc.SetGroundTemp:
                _groundTemperature = int.Parse(input);
                break;
            case FmclrButton.FmcFunc.SetCoRoute:
                string coRouteId = input; //coROUTE is of XXXX#### format
                // Inserting "/" after the fourth character splits the entry into two idents, so
                // "ABCDWXYZ" becomes "ABCD/WXYZ"; an entry shorter than four characters makes
                // Insert throw.
                coRouteId = coRouteId.Insert(4, "/");
                string[] corte_splits = FMCStringUtility.Separate( coRouteId, '/' );

                // Everything after the fourth character is looked up as the arrival, and no number
                // is passed, so the company route number becomes 0.
                _route.GetCompanyRoute().SetCoRouteID(AirportsDB.GetAirport(corte_splits[0]), AirportsDB.GetAirport(corte_splits[1]));
                break;
            case FmclrButton.FmcFunc.SetAltnCorte:
                // The ID follows the "/" without it, so Insert(4) splits it into its two idents;
                // with no match Insert throws.
                string AltcoRouteIdMatchResult = Regex.Match(input, "(?<=/)"+FMCRegex.coRteIdRegex).Value; //coROUTE is of XXXX#### format
                string AltcoRouteIdSeparated = AltcoRouteIdMatchResult.Insert(4, "/");
                string[] altcorte_splits = FMCStringUtility.Separate(AltcoRouteIdSeparated, '/');
                // Stores text only: the matched ID and its halves, so "ABCDWXYZ" gives "ABCD" and
                // "WXYZ", with no AirportsDB lookup.
                SetAltCoRouteID(AltcoRouteIdMatchResult, altcorte_splits[0], altcorte_splits[1]);
                break;
            case FmclrButton.FmcFunc.SetV1:
                SetV1( int.Parse( input ));
                break;
            case FmclrButton.FmcFunc.SetVr:
                SetVR( int.Parse( input ));
                break;
            case FmclrButton.FmcFunc.SetV2:
                SetV2( int.Parse( input ));
                break;
            case FmclrButton.FmcFunc.SetFlapsThs:
                // Flaps and the numeric trim are stored, and msg is replaced so the log shows the
                // parsed values rather than the raw entry.
                FMCStringUtility.ExtractFrom_FLAPS_THS(input, out int flaps, out string ths, out float _takeoffTrimHorStabAlpha);
                SetTakeoffFlaps(flaps);
                SetTakeoffTrim(_takeoffTrimHorStabAlpha);
                msg = $"\nFlaps: {flaps} \nTrim: {_takeoffTrimHorStabAlpha.ToString()}";
                break;
            case FmclrButton.FmcFunc.SetDepSidTrans:
                SetDepartureSID_trans( input );
                break;
            case FmclrButton.FmcFunc.SetTaxiFuel:
                SetTaxiFuel( float.Parse( input ));
                break;
            case FmclrButton.FmcFunc.SetBlockFuel:
                SetBlockFuel( float.Parse( input ));
                break;
            case FmclrButton.FmcFunc.SetTripTime:
                //FuelInputString is xx.x/HH:MM
                SetTrip_fuel(float.Parse(lsk_input_array[0]));
                Debug.Log("Set trip fuel to " + lsk_input_array[0] + " in FP.");
                // Trip fuel is written before the time is read, so an entry without "/" sets the
                // fuel, then throws on index 1 and keeps the old time.
                string trip_time_hhmm = lsk_input_array[1];
                SetTripTimeMinutes( FMCStringUtility.GetMinutesFromZuluFormat( trip_time_hhmm ));              
                break;
            case FmclrButton.FmcFunc.SetZfwZfwcg:
                //Channel format is xxxx.x/yy.y
                float fp_input_zfw = float.Parse( lsk_input_array[0] );
                // Both values are parsed before either setter runs, so a bad CG also leaves the
                // stored ZFW unchanged.
                float fp_input_zfwcg = float.Parse( lsk_input_array[1] );
                SetZeroFuelWeight(fp_input_zfw);
                SetZeroFuelWeightCG(fp_input_zfwcg);
                msg = $"Set ZFW to {fp_input_zfw} and ZFWCG to {fp_input_zfwcg}";
                break;
            case FmclrButton.FmcFunc.SetAltnTime:
                //input is xx.x/HH:MM
                SetAlternateTimeMinutes(FMCStringUtility.GetMinutesFromZuluFormat(lsk_input_array[1]));
                SetAlternateFuel(float.Parse(lsk_input_array[0]));
                break;
            case FmclrButton.FmcFunc.SetFinalTime:
                //input xx.x/hh:mm
                SetFinalFuel(float.Parse(lsk_input_array[0]));
                SetFinalTimeMinutes(FMCStringUtility.GetMinutesFromZuluFormat(lsk_input_array[1]));
                break;
            // Channels without a case, such as SetRoute, only log this error, and the summary
            // below still runs after it.
            default:
                Debug.LogError("Failed to write " + input + " to FP on channel: " + channel.ToString());
                break;

        }
        // Runs after every case, including the default, so the log says "Wrote" even when nothing
        // was stored.
        string result = "---------- FLIGHTPLAN EDITED ----------";
        result += "\nWrote " + msg + " to " + channel.ToString() + " in flightplan.";
        result += "\n---------- ----------------- ----------";
        Debug.Log(result);
    }

    /// <summary>
    /// Only the airport lines read a value back; every other channel returns an empty string.
    /// </summary>
    public string GetDataString(FmclrButton.FmcFunc channel)
    {
        string rel;
        string emptyStr = string.Empty;
        switch (channel)
        {
            case FmclrButton.FmcFunc.SetDepartureAirport:
                // A missing airport reads back as an empty string rather than null.
                rel = _route.GetDepartureAirport() != null ? _route.GetDepartureAirport().ident : "";
                return rel;
            case FmclrButton.FmcFunc.SetArrivalAirport:
                rel = _route.GetArrivalAirport() != null ? _route.GetArrivalAirport().ident : "";
                return rel;
            case FmclrButton.FmcFunc.SetDepartureArrival:
                // Joins both idents through the two cases above. With neither set the result "/"
                // becomes empty, and with only one set the slash stays, as in "ABCD/".
                rel = GetDataString(FmclrButton.FmcFunc.SetDepartureAirport) + "/" + GetDataString(FmclrButton.FmcFunc.SetArrivalAirport);
                return rel == "/" ? emptyStr : rel;
            case FmclrButton.FmcFunc.SetAlternateAirport:
                AirportJSON altAirport = _route.GetAlternateAirport();
                string ICAO = altAirport != null ? altAirport.ident : "";
                return ICAO;
            default:
                return emptyStr;
        }
    }

    /// <summary>
    /// Clears the field behind a channel; unlisted channels, SetCostIndex and SetRoute leave the
    /// plan unchanged.
    /// </summary>
    public void Erase( FmclrButton.FmcFunc _channel)
    {
        switch (_channel)
        {
            case FmclrButton.FmcFunc.SetDepartureAirport:
                _route.ClearDepartureAirport();
                Debug.Log("FP Erased _departureAirport");
                break;
            case FmclrButton.FmcFunc.SetArrivalAirport:
                _route.ClearArrivalAirport();
                Debug.Log("FP Erased _arrivalAirport");
                break;
            case FmclrButton.FmcFunc.SetDepartureArrival:
                // Clears both airports through the route and, unlike the single-airport cases,
                // logs nothing.
                _route.ClearAirports();
                break;
            case FmclrButton.FmcFunc.SetAlternateAirport:
                _route.ClearAlternateAirport();
                Debug.Log("FP Erased _alternateAirport");
                break;
            case FmclrButton.FmcFunc.SetRunway:
                _departureRunway = "";
                Debug.Log("FP Erased _departureRunway");
                break;
            case FmclrButton.FmcFunc.SetFlightNumber:
                _flightNumber = "";
                Debug.Log("FP Erased _flightNumber");
                break;
            case FmclrButton.FmcFunc.SetCoRoute:
                // Clears the company route's airports but keeps its route number.
                _route.GetCompanyRoute().ClearCompanyRoute();
                break;
            // Listed but empty, so erasing the cost index keeps its current value.
            case FmclrButton.FmcFunc.SetCostIndex:
                break;
            case FmclrButton.FmcFunc.SetRoute:
                break;
        }
    }
}
