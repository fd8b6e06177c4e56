/*
 * Plays the FMC as a player would, with key presses, typed text and clicks on named buttons in the
 * cockpit scene, then reads the title, labels, values and scratchpad texts and the flight plan.
 * Values and Labels are indexed left lines L1–L6 as 0–5 and right lines R1–R6 as 6–11; for
 * example, R1 shows in Values[6] and L5 in Values[4]. The tests cover starting the FMC and
 * brightness, scratchpad editing and CLR modes, page contents, format and database checks on
 * entries, and the flight plan page's scrolling and line locks.
 */
using System.Linq;
using Code.AMFMC_Code.FMC.FMC_Code.Core.Generic__FMC_;
using Xunit;

// The scripts keep static singletons and events, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The FMC jobs, played through the Cockpit scene's commands as a player would.
/// </summary>
public class FmcScreenTests
{
    private readonly CockpitScene scene = new CockpitScene();

    /// <summary>
    /// Read afresh on every use from the global singleton, so it always sees the current scene's
    /// flight plan.
    /// </summary>
    private FlightplanProfile FlightPlan => GlobalFlightData.Instance._flightplanProfile;

    private void Play(params string[] commands)
    {
        foreach (string command in commands) scene.Run(command);
    }

    [Fact]
    public void FirstBrightnessPressStartsTheFmcThenPressesStepBrightnessWithinBounds()
    {
        // The FMC is not ready until the first M press, which starts it on the INIT page.
        Assert.False(FMCStarter.GetFMCReady());
        Play("key M");
        Assert.True(FMCStarter.GetFMCReady());
        Assert.Equal("INIT", scene.Title.text);

        // Brightness moves in steps of 0.1 from full: two BRT- give 0.8, BRT+ stops at 1 however
        // often it is pressed, and once started M raises it a step like BRT+ (0.8 to 0.9).
        Play("click BRT-", "click BRT-");
        Assert.Equal(0.8, scene.Screen.alpha, 3);
        Play("click BRT+");
        Assert.Equal(0.9, scene.Screen.alpha, 3);
        Play("click BRT+", "click BRT+");
        Assert.Equal(1, scene.Screen.alpha, 3);
        Play("click BRT-", "click BRT-", "key M");
        Assert.Equal(0.9, scene.Screen.alpha, 3);
    }

    [Fact]
    public void TypingFillsTheScratchpadAndBackspaceOrClrDropTheLastCharacter()
    {
        // Typed text appears in upper case.
        Play("type oerk/");
        Assert.Equal("OERK/", scene.Scratchpad.text);
        // Backspace and CLR each drop one character: OERK/ becomes OERK, then OER.
        Play("key Backspace", "click CLR");
        Assert.Equal("OER", scene.Scratchpad.text);

        // Three presses empty OER. The fourth, on an empty scratchpad, shows the prompt and
        // switches to LR deletion mode, and the fifth clears the prompt and returns to Default.
        Play("click CLR", "click CLR", "click CLR", "click CLR");
        Assert.Equal("SELECT ITEM TO DELETE.", scene.Scratchpad.text);
        Assert.Equal(FMCClearButton.DeletionMode.LR, FMCClearButton.deletionMode);
        Play("click CLR");
        Assert.Equal("", scene.Scratchpad.text);
        Assert.Equal(FMCClearButton.DeletionMode.Default, FMCClearButton.deletionMode);
    }

    [Fact]
    public void ClrWipesFormatErrorWhole()
    {
        // "X1" does not fit R1's FROM/TO format. A single CLR then removes the whole message, not
        // one character.
        Play("key M", "type X1", "click R1");
        Assert.Equal("FORMAT ERROR", scene.Scratchpad.text);
        Play("click CLR");
        Assert.Equal("", scene.Scratchpad.text);
    }

    [Fact]
    public void PageKeysShowTitleLabelsAndCurrentValues()
    {
        Play("key M", "click PERF");
        Assert.Equal("PERF", scene.Title.text);
        // PERF leaves L5 and L6 without labels. Labels[8] is the R3 label.
        Assert.Equal(new[] { "V1", "VR", "V2", "TRANS ALT", "", "" }, scene.Labels.Take(6).Select(l => l.text));
        Assert.Equal("FLAPS/THS", scene.Labels[8].text);

        Play("key F2");
        Assert.Equal("FUEL", scene.Title.text);
        Assert.Equal("ZFW/ZFWCG", scene.Labels[6].text);
        // The value is redrawn from the flight plan when the FUEL page is shown again after
        // leaving it.
        Play("type 61.5/25.0", "click R1", "click DEP", "key F2");
        Assert.Equal("61.5/25.0", scene.Values[6].text);
    }

    [Fact]
    public void EntryIsWrittenToLineAndFlightPlanOnlyInItsFormat()
    {
        // L5 is the cost index on INIT. A valid entry is stored, shown and taken off the
        // scratchpad.
        Play("key M", "type 80", "click L5");
        Assert.Equal("80", scene.Values[4].text);
        Assert.Equal(80, FlightPlan.GetCostIndex());
        Assert.Equal("", scene.Scratchpad.text);

        // A rejected entry leaves both the stored value and the line as they were.
        Play("type 8A", "click L5");
        Assert.Equal("FORMAT ERROR", scene.Scratchpad.text);
        Assert.Equal(80, FlightPlan.GetCostIndex());
        Assert.Equal("80", scene.Values[4].text);
    }

    [Fact]
    public void ClrOnEmptyScratchpadThenLineKeyErasesTheField()
    {
        Play("key M", "type ABC123", "click L3");
        Assert.Equal("ABC123", FlightPlan.GetFlightNumber());

        // CLR on an empty scratchpad arms deletion, and the next line key erases that field and
        // returns to Default mode. Leaving and coming back shows the field still empty.
        Play("click CLR", "click L3");
        Assert.Equal("", FlightPlan.GetFlightNumber());
        Assert.Equal("", scene.Values[2].text);
        Assert.Equal("", scene.Scratchpad.text);
        Assert.Equal(FMCClearButton.DeletionMode.Default, FMCClearButton.deletionMode);
        Play("click FUEL", "click INIT");
        Assert.Equal("", scene.Values[2].text);
    }

    [Fact]
    public void FromToSetsBothAirportsAndOpensRouteSelection()
    {
        // A valid FROM/TO sets both route airports and opens route selection titled with them.
        Play("key M", "type OERK/OEJN", "click R1");
        Assert.Equal("OERK", FlightPlan.GetRoute().GetDepartureAirport().ident);
        Assert.Equal("OEJN", FlightPlan.GetRoute().GetArrivalAirport().ident);
        Assert.Equal("ROUTE SELECTION OERK/OEJN", scene.Title.text);

        Play("click INIT");
        Assert.Equal("OERK/OEJN", scene.Values[6].text);
    }

    [Fact]
    public void FromToWithAlternateSetsItAndErasesADifferentCompanyRoute()
    {
        // Unknown idents are still shown on the CO RTE line, but the company route ID holds "NULL"
        // for each airport not found.
        Play("key M", "type ZZZZYYYY", "click L1");
        Assert.Equal("ZZZZYYYY", scene.Values[0].text);
        Assert.Equal("NULLNULL00", FlightPlan.GetRoute().GetCompanyRoute().GetCoRouteID());

        Play("type OEDFOEMA", "click L1");
        Assert.Equal("OEDF", FlightPlan.GetRoute().GetCompanyRoute().GetCoRouteDep().ident);

        // A third part sets the alternate. The company route from OEDF no longer matches the OERK
        // departure and is erased, which blanks L1 on INIT.
        Play("type OERK/OEJN/OEMA", "click R1");
        Assert.Equal("OEMA", FlightPlan.GetRoute().GetAlternateAirport().ident);
        Assert.Null(FlightPlan.GetRoute().GetCompanyRoute().GetCoRouteDep());
        Play("click INIT");
        Assert.Equal("", scene.Values[0].text);
        // FROM/TO without a third part clears the alternate.
        Play("type OERK/OEJN", "click R1");
        Assert.Null(FlightPlan.GetRoute().GetAlternateAirport());
    }

    [Fact]
    public void UnknownAirportShowsNotInDatabase()
    {
        // On the F4 page, an unknown airport in R2 gives NOT IN DATABASE and leaves the line
        // empty.
        Play("key M", "key F4", "type ZZZZ", "click R2");
        Assert.Equal("NOT IN DATABASE", scene.Scratchpad.text);
        Assert.Equal("", scene.Values[7].text);

        // CLR is pressed once for each of the message's 15 characters.
        Play(Enumerable.Repeat("click CLR", "NOT IN DATABASE".Length).ToArray());
        // An unknown departure is refused whole: no airport is set and the page stays on INIT
        // instead of opening route selection.
        Play("key F1", "type ZZZZ/OEJN", "click R1");
        Assert.Equal("NOT IN DATABASE", scene.Scratchpad.text);
        Assert.Null(FlightPlan.GetRoute().GetDepartureAirport());
        Assert.Equal("INIT", scene.Title.text);
    }

    [Fact]
    public void AirportLinesShowTheFlightPlansAirportsWhicheverPageSetThem()
    {
        // INIT R1 and F4 R1 write the same departure, so changing it on F4 to OEDF shows OEDF/OEJN
        // on INIT.
        Play("key M", "type OERK/OEJN", "click R1", "key F4", "type OEDF", "click R1", "key F1");
        Assert.Equal("OEDF/OEJN", scene.Values[6].text);

        Play("type OEMA/OEJN", "click R1", "key F4");
        Assert.Equal("OEMA", scene.Values[6].text);

        // Erasing FROM/TO also empties the alternate line, on INIT and on the F4 page.
        Play("key F1", "type OEMA", "click R2", "click CLR", "click R1");
        Assert.Equal("", scene.Values[6].text);
        Assert.Equal("", scene.Values[7].text);

        Play("key F4");
        Assert.Equal("", scene.Values[6].text);
        Assert.Equal("", scene.Values[7].text);
    }

    [Fact]
    public void AlternateIsSetAndRunwayOnlyWhenTheDepartureHasIt()
    {
        // An alternate can be set before any FROM/TO.
        Play("key M", "type OEMA", "click R2");
        Assert.Equal("OEMA", FlightPlan.GetRoute().GetAlternateAirport().ident);
        Assert.Equal("OEMA", scene.Values[7].text);

        // With no departure airport, no runway can be found, so 33R is refused.
        Play("click DEP", "type 33R", "click L1");
        Assert.Equal("NOT IN DATABASE", scene.Scratchpad.text);
        Assert.Equal("", FlightPlan.GetDepartureRunway());

        Play(Enumerable.Repeat("click CLR", "NOT IN DATABASE".Length).ToArray());
        Play("click INIT", "type OERK/OEJN", "click R1", "click DEP", "type 33R", "click L1");
        Assert.Equal("33R", FlightPlan.GetDepartureRunway());
        Assert.Equal("33R", scene.Values[0].text);

        // A runway the departure does not have is refused, and the earlier 33R stays.
        Play("type 16C", "click L1");
        Assert.Equal("NOT IN DATABASE", scene.Scratchpad.text);
        Assert.Equal("33R", FlightPlan.GetDepartureRunway());
    }

    [Fact]
    public void FlightPlanPageShowsWaypointsScrollsWithinBoundsAndLocksItsLines()
    {
        Play("key M", "click FPLN");
        Assert.Contains("UTC", scene.Labels[0].text);
        Assert.StartsWith("OERK", scene.Values[0].text);
        Assert.StartsWith("ENROUTE3", scene.Values[5].text);
        Assert.Matches(@"00[0-9]{2}z.*[0-9]+/[0-9]+$", scene.Values[0].text);
        FMCScreenUIElement[] lines = FMCScreenRenderer.Instance.GetButtonUIReaders().Take(6).ToArray();
        // The routing system locks the six left value lines for this page.
        Assert.All(lines, l => Assert.Same(FMCRoutingSystem.instance, l.GetLockAuthor()));

        // Scrolling up at the top of the list changes nothing.
        Play("key UpArrow");
        Assert.StartsWith("OERK", scene.Values[0].text);
        // After eight presses down, the view stops with ENROUTE4 on the top row and OEJN on the
        // bottom row.
        for (int i = 0; i < 8; i++) Play("key DownArrow");
        Assert.StartsWith("ENROUTE4", scene.Values[0].text);
        Assert.StartsWith("OEJN", scene.Values[5].text);

        // Leaving the page releases every lock, and INIT's labels return.
        Play("click INIT");
        Assert.All(lines, l => Assert.Null(l.GetLockAuthor()));
        Assert.Equal("CO RTE", scene.Labels[0].text);
    }

    [Fact]
    public void LockedLineRefusesOtherWritersAndStaysLockedOnItsPage()
    {
        // A locked line ignores the entry: the waypoint stays and XYZ remains in the scratchpad.
        Play("key M", "click FPLN", "type XYZ", "click L1");
        Assert.StartsWith("OERK", scene.Values[0].text);
        Assert.Equal("XYZ", scene.Scratchpad.text);

        // Showing the page again keeps the routing system's lock on the line.
        Play("click FPLN");
        Assert.StartsWith("OERK", scene.Values[0].text);
        Assert.Same(FMCRoutingSystem.instance, FMCScreenRenderer.Instance.GetButtonUIReaders()[0].GetLockAuthor());
    }
}
