/*
 * Calls the flight plan classes directly, without a scene: company route IDs, waypoint list
 * operations, weight and balance sums, aircraft and performance figures, and how
 * FlightplanProfile.SetData parses each channel's text and Erase clears it. Expected numbers are
 * written out as the sums they come from, so each figure can be traced. Every test builds its own
 * objects.
 */
using System.Linq;
using Code.AMFMC_Code.Flight_Plan;
using Xunit;

/// <summary>
/// The flight plan's public calls: company route, route operations, weight and balance, aircraft
/// profiles, and the data entry rules of FlightplanProfile.
/// </summary>
public class FlightPlanTests
{
    [Fact]
    public void CompanyRouteIdIsDepartureArrivalAndTwoDigitNumber()
    {
        CompanyRoute coRoute = new CompanyRoute();
        coRoute.SetCoRouteID(AirportsDB.GetAirport("OERK"), AirportsDB.GetAirport("OEJN"), 7);
        // The ID joins the departure ident, the arrival ident and the number padded to two digits:
        // 7 becomes "07".
        Assert.Equal("OERKOEJN07", coRoute.GetCoRouteID());

        FlightplanRoute route = new FlightplanRoute();
        route.SetDepartureAirport(AirportsDB.GetAirport("OEMA"));
        route.SetArrivalAirport(AirportsDB.GetAirport("OEDF"));
        // Built from the route's own airports with no number given, the suffix is "00".
        route.BuildCoRoute();
        Assert.Equal("OEMAOEDF00", route.GetCompanyRoute().GetCoRouteID());
        Assert.False(route.GetCompanyRoute().CorruptedData());

        route.GetCompanyRoute().ClearCompanyRoute();
        // A cleared company route reports corrupted data, while a freshly built one does not.
        Assert.True(route.GetCompanyRoute().CorruptedData());
    }

    [Fact]
    public void RouteAddsInsertsGoesDirectChecksStructureAndClears()
    {
        FlightplanRoute route = new FlightplanRoute();
        Waypoint oerk = new Waypoint("OERK", WaypointType.Airport);
        Waypoint kia = new Waypoint("KIA", WaypointType.Vordme);
        Waypoint sid = new Waypoint("SID", WaypointType.User);
        Waypoint oejn = new Waypoint("OEJN", WaypointType.Airport);
        route.AddWaypoint(kia);
        // Both failing routes in this test start with a non-airport waypoint, and the passing one
        // starts and ends with airports.
        Assert.False(route.ValidRouteStructure());
        Assert.Null(route.GetDepartureWaypoint());

        route.AddWaypoint(oejn);
        route.InsertAsFirstWaypoint(oerk);
        // The index is the zero-based place the new waypoint takes: OERK, KIA, OEJN becomes OERK,
        // KIA, SID, OEJN.
        route.InsertWaypoint(sid, 2);
        Assert.Equal(new[] { "OERK", "KIA", "SID", "OEJN" }, route.GetAllWaypoints().Select(w => w.WaypointName));
        Assert.True(route.ValidRouteStructure());
        Assert.Same(oerk, route.GetDepartureWaypoint());
        Assert.Same(oejn, route.GetArrivalWaypoint());

        // A different object with the same name and type changes nothing, so the target is matched
        // by object, not by name.
        route.DirectToWaypoint(new Waypoint("SID", WaypointType.User));
        Assert.Equal(4, route.GetAllWaypoints().Length);
        // Going direct drops every waypoint before the target.
        route.DirectToWaypoint(sid);
        Assert.Equal(new[] { "SID", "OEJN" }, route.GetAllWaypoints().Select(w => w.WaypointName));
        Assert.False(route.ValidRouteStructure());

        route.ClearAllWaypoints();
        Assert.Empty(route.GetAllWaypoints());
        Assert.False(route.ValidRouteStructure());
    }

    [Fact]
    public void WeightAndBalanceGivesZfwMomentsAndCentreOfGravity()
    {
        FlightplanProfile flightPlan = new FlightplanProfile();
        AircraftProfile aircraft = new AircraftProfile(AircraftProfile.AircraftType.A320);
        flightPlan.SetCargo_kg(1000);

        // 42600 (100 above the A320 OEW asserted below) + 7 × 104 + 1000 gives 44328 kg. The 7
        // passengers are never set here.
        Assert.Equal(42600 + 7 * 104 + 1000, WeightAndBalance.CalculateZfw(flightPlan, aircraft));
        // 660300 + 12376 + 20000 = 692676.
        float moments = 42600 * 15.5f + 7 * 104 * 17 + 1000 * 20;
        Assert.Equal(moments, WeightAndBalance.CalculateTotalMoments(flightPlan, aircraft));
        // 692676 / 44328 ≈ 15.626, so (15.626 − 14) / 4.19 × 100 ≈ 38.8.
        float cg = moments / 44328;
        Assert.Equal(cg, WeightAndBalance.CalculateZFWCG(aircraft, flightPlan), 3);
        Assert.Equal((cg - 14) / 4.19f * 100, WeightAndBalance.CalculateZFWCGPercMAC(aircraft, flightPlan), 3);
    }

    [Fact]
    public void AircraftProfilesCarryTheirTypesFigures()
    {
        // The parameterless constructor gives A320 figures.
        AircraftProfile a320 = new AircraftProfile();
        Assert.Equal("Airbus A320-200", a320._aircraftName);
        Assert.Equal(24210, a320.GetMaxFuel_kgs());
        Assert.Equal(78000, a320._MTOW_KG);
        Assert.Equal(42500, a320.GetOEW_KG());

        AircraftProfile a321 = new AircraftProfile(AircraftProfile.AircraftType.A321);
        Assert.Equal("Airbus A321-200", a321._aircraftName);
        Assert.Equal(30030, a321.GetMaxFuel_kgs());
        Assert.Equal(93500, a321._MTOW_KG);
        Assert.Equal(220, a321._PAX_CAP);
        // The A321's DOW is 100 kg above its OEW, the same gap as the 42600 used for the A320
        // above.
        Assert.Equal((48600f, 48500f), (a321.GetDOW_KG(), a321.GetOEW_KG()));

        PerformanceProfile performance = new PerformanceProfile();
        // Each Configure call overwrites the same fields, so the last call decides the engine and
        // range.
        performance.ConfigureA321();
        Assert.Equal(("CFM56-5B3", 5950f), (performance._ENGINE_TYPE, performance._RANGE_M));
        performance.ConfigureA320();
        Assert.Equal(("CFM56-5B4", 3300f), (performance._ENGINE_TYPE, performance._RANGE_M));
    }

    [Fact]
    public void SetDataParsesEachChannelsEntry()
    {
        FlightplanProfile flightPlan = new FlightplanProfile();
        // The slash splits the entry, and each half is read back through its own channel.
        flightPlan.SetData(FmclrButton.FmcFunc.SetDepartureArrival, "OERK/OEJN");
        Assert.Equal("OERK", flightPlan.GetDataString(FmclrButton.FmcFunc.SetDepartureAirport));
        Assert.Equal("OEJN", flightPlan.GetDataString(FmclrButton.FmcFunc.SetArrivalAirport));

        // Both the "FL" form and the bare number are accepted and stored as 350. The formatted
        // getter adds "FL" back.
        flightPlan.SetData(FmclrButton.FmcFunc.SetCruiseTemp, "FL350");
        flightPlan.SetData(FmclrButton.FmcFunc.SetCruiseTemp, "350");
        Assert.Equal(350, flightPlan.GetCruiseFL());
        Assert.Equal("FL350", flightPlan.GetCruiseFLFormatted());

        // The eight characters after the slash are the alternate company route ID: the first four
        // are its departure, the last four its arrival.
        flightPlan.SetData(FmclrButton.FmcFunc.SetAltnCorte, "OEMA/OEJNOEMA");
        Assert.Equal(("OEJNOEMA", "OEJN", "OEMA"), (flightPlan.GetAltCoRouteID(), flightPlan.GetAltCoRouteDep(), flightPlan.GetAltCoRouteArr()));

        // Eight letters name the route, and the two-digit number defaults to "00".
        flightPlan.SetData(FmclrButton.FmcFunc.SetCoRoute, "OEDFOEMA");
        Assert.Equal("OEDFOEMA00", flightPlan.GetRoute().GetCompanyRoute().GetCoRouteID());

        // Only the flaps figure before the slash is checked.
        flightPlan.SetData(FmclrButton.FmcFunc.SetFlapsThs, "2/DN1.5");
        Assert.Equal(2, flightPlan.GetTakeoffFlaps());

        // Fuel comes before the slash and the time after it as hhmm: 0130 is 90 minutes, 0045 is
        // 45, 0030 is 30.
        flightPlan.SetData(FmclrButton.FmcFunc.SetTripTime, "5.2/0130");
        Assert.Equal((5.2f, 90), (flightPlan.GetTrip_fuel(), flightPlan.GetTripTimeMinutes()));
        flightPlan.SetData(FmclrButton.FmcFunc.SetAltnTime, "1.5/0045");
        Assert.Equal((1.5f, 45), (flightPlan.GetAlternateFuel(), flightPlan.GetAlternateTimeMinutes()));
        flightPlan.SetData(FmclrButton.FmcFunc.SetFinalTime, "1.1/0030");
        Assert.Equal((1.1f, 30), (flightPlan.GetFinalFuel(), flightPlan.GetFinalTimeMinutes()));
        flightPlan.SetData(FmclrButton.FmcFunc.SetZfwZfwcg, "61.5/25.0");
        Assert.Equal((61.5f, 25f), (flightPlan.GetZeroFuelWeight(), flightPlan.GetZeroFuelWeightCG()));
        // A leading minus is accepted for temperatures.
        flightPlan.SetData(FmclrButton.FmcFunc.SetGroundTemp, "-5");
        Assert.Equal(-5, flightPlan.GetGroundTemperature());
    }

    [Fact]
    public void EraseClearsTheFieldsItKnowsAndKeepsTheCostIndex()
    {
        FlightplanProfile flightPlan = new FlightplanProfile();
        flightPlan.SetData(FmclrButton.FmcFunc.SetDepartureArrival, "OERK/OEJN");
        flightPlan.SetData(FmclrButton.FmcFunc.SetAlternateAirport, "OEMA");
        flightPlan.SetData(FmclrButton.FmcFunc.SetRunway, "33R");
        flightPlan.SetData(FmclrButton.FmcFunc.SetCostIndex, "40");

        // Erasing a field does not touch unrelated fields: departure keeps OERK.
        flightPlan.Erase(FmclrButton.FmcFunc.SetAlternateAirport);
        flightPlan.Erase(FmclrButton.FmcFunc.SetRunway);
        flightPlan.Erase(FmclrButton.FmcFunc.SetCostIndex);
        Assert.Equal("", flightPlan.GetDataString(FmclrButton.FmcFunc.SetAlternateAirport));
        Assert.Equal("OERK", flightPlan.GetDataString(FmclrButton.FmcFunc.SetDepartureAirport));
        Assert.Equal("", flightPlan.GetDepartureRunway());
        // The cost index keeps its number, 40, while its displayed string is emptied.
        Assert.Equal(40, flightPlan.GetCostIndex());
        Assert.Equal("", flightPlan.GetDataString(FmclrButton.FmcFunc.SetCostIndex));

        // Erasing FROM/TO removes both airports from the route.
        flightPlan.Erase(FmclrButton.FmcFunc.SetDepartureArrival);
        Assert.Null(flightPlan.GetRoute().GetDepartureAirport());
        Assert.Null(flightPlan.GetRoute().GetArrivalAirport());
    }
}
