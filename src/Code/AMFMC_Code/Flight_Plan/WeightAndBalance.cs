/*
 * Computes zero-fuel weight as dry operating weight plus passenger weight plus cargo. It then
 * finds the centre of gravity as the summed moments (each weight times its arm) divided by that
 * weight, and expresses it as a percentage of the mean aerodynamic chord. Each method calls the
 * one before it, so every call recomputes and logs all figures from the two profiles.
 */
using UnityEngine;

namespace Code.AMFMC_Code.Flight_Plan
{
    public static class WeightAndBalance
    {

        public static float CalculateZfw(FlightplanProfile fp, AircraftProfile ap)
        {
            float ZFW = 0f;

            int PAX = fp.GetPaxCount();
            Debug.Log(string.Format("PAX = {0}", PAX));
            float singlePax = fp.GetSinglePaxWeightKg();

            float DOW = ap.GetDOW_KG();
            Debug.Log(string.Format("DOW = {0}", DOW));
            float CARGO = fp.GetCargo_kg();
            Debug.Log(string.Format("CARGO = {0}", CARGO));

            ZFW += DOW;

            // int times float gives float; for example, 150 passengers at 84 kg adds 12600 kg.
            ZFW += PAX * singlePax;

            ZFW += CARGO;
            Debug.Log("(LST) Calculated ZFW = " + ZFW);


            return ZFW;
        }


        public static float CalculateTotalMoments(FlightplanProfile _FP, AircraftProfile _AP)
        {
            float DOW = _AP.GetDOW_KG();
            float CARGO = _FP.GetCargo_kg();
            int PAX = _FP.GetPaxCount();
            float weightPerPax = _FP.GetSinglePaxWeightKg();
            float paxArm = _AP.GetPaxArm_m();
            float dowArm = _AP.GetDOWArm_m();
            float cargoArm = _AP.GetCargoArm_m();


            float dow_Moment = DOW * dowArm;
            // All passengers share one arm, so their whole weight acts at a single point.
            float pax_Moments = weightPerPax * PAX * paxArm;
            float cargo_Moment = CARGO * cargoArm;

            float totalMoments = 0f;
            totalMoments += dow_Moment;
            totalMoments += cargo_Moment;
            totalMoments += pax_Moments;

            Debug.Log(string.Format("(LST) Total Moments = {0}", totalMoments));

            return totalMoments;
        }



        /// <summary>
        /// ZFWCG as total moments over ZFW
        /// </summary>
        public static float CalculateZFWCG(AircraftProfile aircraft, FlightplanProfile FP)
        {
            float ZFW = CalculateZfw(FP, aircraft);
            float TotalMoments = CalculateTotalMoments(FP, aircraft);

            // Float division: a ZFW of 0 gives infinity or NaN rather than an exception. For
            // example, 210000 kg·m over 10000 kg gives 21 m.
            float zfwcg = TotalMoments / ZFW;

            Debug.Log(string.Format("(LST) Calculated ZFWCG (TOTAL MOM. {0}/ZFW {1}) = {2}", TotalMoments, ZFW, zfwcg));
            return zfwcg;
        }
       

        // ZFWCG in %
        public static float CalculateZFWCGPercMAC(AircraftProfile aircraft, FlightplanProfile FP)
        {
            float zfwcg = CalculateZFWCG(aircraft, FP);
            
                float leMac = aircraft.GetLEMACArm_m();
                float macLength = aircraft.GetMAC_length_m();      

            // Fraction of the chord behind its leading edge. For example, CG 20.5 m, LEMAC 18 m
            // and MAC 5 m give 0.5, and the method returns 50.
            float percCG = (zfwcg - leMac) / macLength;
            Debug.Log(string.Format("(LST) Calculated ZFWCGPercMAC (ZFWCG {0} - LEMAC {1}/MAC LENGTH {2}) = {3}",zfwcg, leMac, macLength, percCG));

            return percCG * 100f;

        }
        
    }
}
