/*
 * Drives the first F-PLN page. On Start it fills the route with twelve sample waypoints, each with
 * random speed and altitude constraints. It then writes them into the six waypoint readers FP1 to
 * FP6 through a scroll offset. It redraws whenever a page loads or any FMC data is written. When
 * the routing page loads, it takes a lock on those readers. It releases them only once an unlock
 * request arrives while another page is shown. It refuses every subtext change requested through
 * the lock interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Code.AMFMC_Code.Flight_Plan;
using Code.AMFMC_Code.FMC.FMC_Code.Core.Generic__FMC_;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class FMCRoutingSystem : MonoBehaviour, IFmcReaderLockAuthor
{
    /// <summary>
    /// The static ScrollWaypoints uses this instance, so Awake must have run before the first
    /// scroll.
    /// </summary>
    public static FMCRoutingSystem instance;

    private void Awake()
    {
        instance = this;
    }

    public static bool OnAppropriatePage()
    {
        // Both checks are needed: the F-PLN category alone would also match its other pages.
        bool categoryValidation = FMCController.Instance.GetCurrentPage().GetFMCPageCategory() == FMCPage.FMCPageCategory.F_PLN;
        bool pageNumValidation = FMCScreenRenderer.GetPageNumber() == 1;

        return categoryValidation && pageNumValidation;
    }

    #region Reader Management
    FMCScreenUIElement TopReader()
    {
        return FMCScreenRenderer.Instance.GetButtonUIReader(FmclrButton.FmcFunc.FP1);
    }

    FMCScreenUIElement BottomReader()
    {
        return FMCScreenRenderer.Instance.GetButtonUIReader(FmclrButton.FmcFunc.FP6);
    }

    Waypoint[] GetFPWaypoints()
    {
        return GlobalFlightData.Instance._flightplanProfile.GetRoute().GetAllWaypoints();
    }

    bool Scrollable()
    {
        return GetFPWaypoints().Length > 6;
    }
    public int GetMaxScrollIndex()
    {
        // With six visible slots, twelve waypoints give a maximum offset of 6, and six or fewer
        // give 0.
        if (!Scrollable()) return 0;
        else return GetFPWaypoints().Length - 6;
    }

    public int GetMinScrollIndex()
    {
        return 0;
    }

    private List<FMCScreenUIElement> slaveReaders = new List<FMCScreenUIElement>();
    #endregion

    private int lockGameTime = 0;
    void Start()
    {
        Subscribe();

        // Any existing route is replaced by the sample route each time this component starts.
        GlobalFlightData.Instance._flightplanProfile.GetRoute().ClearAllWaypoints();

        Waypoint OERK = new Waypoint("OERK", type: WaypointType.Airport);
        Waypoint KIA = new Waypoint("KIA", type: WaypointType.Vordme);
        Waypoint SID = new Waypoint("SID", type: WaypointType.User);
        Waypoint ENROUTE1 = new Waypoint("ENROUTE1", type: WaypointType.User);
        Waypoint ENROUTE2 = new Waypoint("ENROUTE2", type: WaypointType.User);
        Waypoint ENROUTE3 = new Waypoint("ENROUTE3", type: WaypointType.User);
        Waypoint ENROUTE4 = new Waypoint("ENROUTE4", type: WaypointType.User);
        Waypoint ENROUTE5 = new Waypoint("ENROUTE5", type: WaypointType.User);
        Waypoint ENROUTE6 = new Waypoint("ENROUTE6", type: WaypointType.User);
        Waypoint STAR = new Waypoint("STAR", type: WaypointType.User);
        Waypoint IAF1 = new Waypoint("IAF1", type: WaypointType.Vordme);
        Waypoint OEJN = new Waypoint("OEJN", type: WaypointType.Airport);

        Waypoint[] waypointList = new Waypoint[]
        {
            OERK,
            KIA,
            SID,
            ENROUTE1,
            ENROUTE2,
            ENROUTE3,
            ENROUTE4,
            ENROUTE5,
            ENROUTE6,
            STAR,
            IAF1,
            OEJN
        };

        foreach (Waypoint w in waypointList)
        {
            // Random.Range with ints excludes the upper bound, so speed is 220 to 250. Integer
            // division rounds it down to a multiple of 5, for example 243 becomes 240.
            int speedSeed = Random.Range(220, 251);
            speedSeed = (speedSeed / 5) * 5;

            // The altitude is 5000 to 15000, rounded down to a multiple of 50, for example 12374
            // becomes 12350.
            int altitudeSeed = Random.Range(5000, 15001);
            altitudeSeed = (altitudeSeed / 50) * 50;

            w.SetSpeedConstraint(speedSeed);
            w.SetAltitudeConstraint(altitudeSeed);

            GlobalFlightData.Instance._flightplanProfile.GetRoute().AddWaypoint(w);
        }
    }

    void OnDestroy()
    {
        Unsubscribe();
    }

    /// <summary>
    /// The scroll offset, in waypoints. It is kept between GetMinScrollIndex and GetMaxScrollIndex,
    /// and a page load does not reset it.
    /// </summary>
    int scroller = 0;
    void Update()
    {
    }

    public static void ScrollWaypoints(int increments)
    {
        if (!OnAppropriatePage()) return;

        bool selfDownBoundReached = instance.scroller == instance.GetMaxScrollIndex();
        bool selfUpBoundReached = instance.scroller == instance.GetMinScrollIndex();

        if (increments > 0)
        {
            if (selfDownBoundReached)
            {
                return;
            }
        }
        else if (increments < 0)
        {
            if (selfUpBoundReached)
            {
                return;
            }
        }
        else
        {
            // A zero increment changes nothing and skips the redraw.
            return;
        }

        instance.scroller += increments;
        // The clamp covers steps larger than one. Example: offset 5 plus 3 gives 8, which is
        // clamped to 6 with twelve waypoints.
        instance.scroller = Mathf.Clamp(instance.scroller, instance.GetMinScrollIndex(), instance.GetMaxScrollIndex());

        instance.UpdateWaypoints();
    }

    #region Writing/Rendering Mechanism
    protected virtual void Subscribe()
    {
        FMCPageManager.OnFMCPageLoaded += FMCPageLoadListener;
        FMCDataWriter.OnFMCDataWritten += OnFMCDataWritten;
    }

    protected virtual void Unsubscribe()
    {
        FMCPageManager.OnFMCPageLoaded -= FMCPageLoadListener;
        FMCDataWriter.OnFMCDataWritten -= OnFMCDataWritten;
    }

    protected virtual void OnFMCDataWritten(FmclrButton.FmcFunc channel, FMCProcessedInformation info)
    {
        // Any channel's write triggers a full redraw, whichever field changed.
        UpdateWaypoints();
    }

    protected virtual void UpdateWaypoints()
    {
        if (!OnAppropriatePage()) return;
        SetHeaderText();

        Waypoint[] waypoints = GlobalFlightData.Instance._flightplanProfile.GetRoute().GetAllWaypoints();
        FMCScreenUIElement[] waypointReaderSlots = GetAppropriateWaypointReaders();

        for (int b = 0; b <= waypointReaderSlots.Length - 1; b++)
        {
            // Slot b shows waypoint b + scroller. Slots past the last waypoint are skipped and
            // keep their previous text.
            int waypointIndex = b + scroller;
            if (waypointIndex > waypoints.Length - 1)
            {
                continue;
            }

            Waypoint waypoint = waypoints[waypointIndex];

            // The time column is a random minute from 30 to 59, drawn again on every redraw, for
            // example "0042z".
            int minute = Random.Range(30, 60);
            string line = waypoint.WaypointName + string.Format("\t   00{0}z \t      {1}", minute, waypoint.GetConstraintString());

            waypointReaderSlots[b].SetSubText(line);
        }
    }

    protected void SetHeaderText()
    {
        // The column header occupies FP1's main text only when the list is scrolled to the top.
        if (scroller == 0)
            TopReader().SetMainText("\t    UTC\t       SPD/ALT");
        else TopReader().SetMainText(" ");
    }

    protected virtual void FMCPageLoadListener(FMCPage page)
    {
        if (OnAppropriatePage())
        {
            foreach (FMCScreenUIElement reader in GetAppropriateWaypointReaders())
            {
                // The Contains check stops the same reader from being added to slaveReaders twice
                // across repeated page loads.
                if (!slaveReaders.Contains(reader)) LockReader(reader);
            }
        }
        UpdateWaypoints();
    }
    #endregion

    #region Locking Methods
    public void LockReader(FMCScreenUIElement reader)
    {
        slaveReaders.Add(reader);
        reader.LockReader(this);
    }

    public FMCScreenUIElement[] GetLockedReaders()
    {
        return slaveReaders.ToArray();
    }
    #endregion

    #region IFmcReaderLockAuthor
    protected FMCScreenUIElement[] GetAppropriateWaypointReaders()
    {
        List<FMCScreenUIElement> readers = FMCScreenRenderer.Instance.GetButtonUIReaders().ToList();
        List<FMCScreenUIElement> fittingReaders = new List<FMCScreenUIElement>();
        // The slot order follows the order of the renderer's reader array. That order decides
        // which waypoint each line shows.
        for (int a = 0; !(a > readers.Count - 1); a++)
        {
            if (readers[a] != null)
            {
                bool isFP1 = readers[a].GetUIReaderDataChannel() == FmclrButton.FmcFunc.FP1;
                bool isFP2 = readers[a].GetUIReaderDataChannel() == FmclrButton.FmcFunc.FP2;
                bool isFP3 = readers[a].GetUIReaderDataChannel() == FmclrButton.FmcFunc.FP3;
                bool isFP4 = readers[a].GetUIReaderDataChannel() == FmclrButton.FmcFunc.FP4;
                bool isFP5 = readers[a].GetUIReaderDataChannel() == FmclrButton.FmcFunc.FP5;
                bool isFP6 = readers[a].GetUIReaderDataChannel() == FmclrButton.FmcFunc.FP6;

                bool isWaypointReader = isFP1 || isFP2 || isFP3 || isFP4 || isFP5 || isFP6;
                if (isWaypointReader)
                {
                    fittingReaders.Add(readers[a]);
                }
            }
        }
        fittingReaders.TrimExcess();
        return fittingReaders.ToArray();
    }

    public bool RequestUnlockReader(FMCScreenUIElement reader)
    {
        bool categoryValidation = FMCController.Instance.GetCurrentPage().GetFMCPageCategory() == FMCPage.FMCPageCategory.F_PLN;
        bool pageNumValidation = FMCScreenRenderer.GetPageNumber() == 1;
        // The same test as OnAppropriatePage, inverted: unlocking is allowed only when the first
        // F-PLN page is not current.
        bool offRoutingPage = !(categoryValidation && pageNumValidation);

        if (slaveReaders.Contains(reader))
        {
            if (offRoutingPage)
            {
                reader.UnlockAsAuthor(this);
                Debug.LogWarning(GetUnlockMessage(reader));
                slaveReaders.Remove(reader);
            }
            else
            {
                Debug.LogWarning(GetLockMessage(reader));
            }
        }
        // True when the reader is released, or when this author never held it. False while a held
        // reader is still on the routing page.
        return offRoutingPage || slaveReaders.Contains(reader) == false;
    }

    public bool RequestModifyReaderSubtext(FMCScreenUIElement reader, string value)
    {
        // This author never accepts external subtext writes. The readers are written only through
        // UpdateWaypoints.
        Debug.LogError(String.Format("Author {0} refused to modify the subtext: {1} of {2}",this, value, reader.ButtonLRSide.ToString()));
        return false;
    }

    public string GetUnlockMessage(FMCScreenUIElement reader)
    {
        return String.Format("Unlocked reader {0} by {1}", reader.ButtonLRSide.ToString(), this);
    }

    public string GetLockMessage(FMCScreenUIElement reader)
    {
        return String.Format("Denied to unlock {0} by {1} - conditions not met.", reader, this);
    }

    public int GetLockGameTime()
    {
        return lockGameTime;
    }
    #endregion
}
