using BridaVex.BmsFile.BMSUtils;

namespace BridaVex.BmsUnits
{
    /// <summary>
    /// Sample queries against the unit search methods, one block per category, each building from
    /// no filters up to name, side, distance and result count together.
    /// </summary>
    public class Examples
    {
        // Unit Query Examples

        public static void Samples()
        {
            // The lambda receives the loaded database and returns true when it finishes; the three
            // flags are passed through unchanged for every sample below.
            Command.RunBmsOperation("Loading BMS examples", true, false, true, (bmsDbGen) =>
            {
                // With no arguments the query applies none of the name, side, distance or result
                // limits.
                var airUnits2 = bmsDbGen.Units.GetAirUnits();
                // The first positional argument is the name filter, so "F-16" here matches by name
                // rather than by side.
                var airUnits3 = bmsDbGen.Units.GetAirUnits("F-16");
                var airUnits4 = bmsDbGen.Units.GetAirUnits(side: "red");
                var airUnits5 = bmsDbGen.Units.GetAirUnits(side: "blue");
                // Distance is given in nautical miles, as the parameter name states.
                var airUnits6 = bmsDbGen.Units.GetAirUnits(maxDistanceNm: 100);
                // maxResults caps how many units come back after the distance filter is applied.
                var airUnits7 = bmsDbGen.Units.GetAirUnits(maxDistanceNm: 100, maxResults: 5);
                // Filters combine, so this returns only units that match both the name and the
                // side.
                var airUnits8 = bmsDbGen.Units.GetAirUnits(name: "F-16", side: "red");
                var airUnits9 = bmsDbGen.Units.GetAirUnits(name: "F-16", side: "red", maxDistanceNm: 100);
                var airUnits10 = bmsDbGen.Units.GetAirUnits(name: "F-16", side: "red", maxDistanceNm: 100, maxResults: 5);

                var fighters1 = bmsDbGen.Units.GetFighters();
                var fighters2 = bmsDbGen.Units.GetFighters("MiG-29");
                var fighters3 = bmsDbGen.Units.GetFighters(side: "red");
                var fighters4 = bmsDbGen.Units.GetFighters(side: "blue");
                var fighters5 = bmsDbGen.Units.GetFighters(maxDistanceNm: 100);
                var fighters6 = bmsDbGen.Units.GetFighters(maxDistanceNm: 100, maxResults: 5);
                var fighters7 = bmsDbGen.Units.GetFighters("MiG-29", side: "red");
                var fighters8 = bmsDbGen.Units.GetFighters("MiG-29", side: "red", maxDistanceNm: 100);
                var fighters9 = bmsDbGen.Units.GetFighters("MiG-29", side: "red", maxDistanceNm: 100, maxResults: 5);

                var attackAircraft1 = bmsDbGen.Units.GetAttackAircraft();
                var attackAircraft2 = bmsDbGen.Units.GetAttackAircraft("Su-25");
                var attackAircraft3 = bmsDbGen.Units.GetAttackAircraft(side: "red");
                var attackAircraft4 = bmsDbGen.Units.GetAttackAircraft(side: "blue");
                var attackAircraft5 = bmsDbGen.Units.GetAttackAircraft(maxDistanceNm: 100);
                var attackAircraft6 = bmsDbGen.Units.GetAttackAircraft(maxDistanceNm: 100, maxResults: 5);
                var attackAircraft7 = bmsDbGen.Units.GetAttackAircraft("Su-25", side: "red");
                var attackAircraft8 = bmsDbGen.Units.GetAttackAircraft("Su-25", side: "red", maxDistanceNm: 100);
                var attackAircraft9 = bmsDbGen.Units.GetAttackAircraft("Su-25", side: "red", maxDistanceNm: 100, maxResults: 5);

                var attackHelicopters1 = bmsDbGen.Units.GetAttackHelicopters();
                var attackHelicopters2 = bmsDbGen.Units.GetAttackHelicopters("Mi-24");
                var attackHelicopters3 = bmsDbGen.Units.GetAttackHelicopters(side: "red");
                var attackHelicopters4 = bmsDbGen.Units.GetAttackHelicopters(side: "blue");
                // Helicopter samples use a 50 nm radius rather than the 100 nm used for fixed-wing
                // aircraft.
                var attackHelicopters5 = bmsDbGen.Units.GetAttackHelicopters(maxDistanceNm: 50);
                var attackHelicopters6 = bmsDbGen.Units.GetAttackHelicopters(maxDistanceNm: 50, maxResults: 5);
                var attackHelicopters7 = bmsDbGen.Units.GetAttackHelicopters("Mi-24", side: "red");
                var attackHelicopters8 = bmsDbGen.Units.GetAttackHelicopters("Mi-24", side: "red", maxDistanceNm: 50);
                var attackHelicopters9 = bmsDbGen.Units.GetAttackHelicopters("Mi-24", side: "red", maxDistanceNm: 50, maxResults: 5);

                var tankers1 = bmsDbGen.Units.GetTankers();
                var tankers2 = bmsDbGen.Units.GetTankers("KC-135");
                var tankers3 = bmsDbGen.Units.GetTankers(side: "red");
                var tankers4 = bmsDbGen.Units.GetTankers(side: "blue");
                var tankers5 = bmsDbGen.Units.GetTankers(maxDistanceNm: 100);
                // Tanker samples cap results at 3 instead of 5.
                var tankers6 = bmsDbGen.Units.GetTankers(maxDistanceNm: 100, maxResults: 3);
                var tankers7 = bmsDbGen.Units.GetTankers("KC-135", side: "red");
                var tankers8 = bmsDbGen.Units.GetTankers("KC-135", side: "red", maxDistanceNm: 100);
                var tankers9 = bmsDbGen.Units.GetTankers("KC-135", side: "red", maxDistanceNm: 100, maxResults: 3);

                var aircraft1 = bmsDbGen.Units.GetAircraft();
                var aircraft2 = bmsDbGen.Units.GetAircraft("F-16");
                var aircraft3 = bmsDbGen.Units.GetAircraft(side: "red");
                var aircraft4 = bmsDbGen.Units.GetAircraft(side: "blue");
                var aircraft5 = bmsDbGen.Units.GetAircraft(maxDistanceNm: 100);
                var aircraft6 = bmsDbGen.Units.GetAircraft(maxDistanceNm: 100, maxResults: 5);
                var aircraft7 = bmsDbGen.Units.GetAircraft("F-16", side: "red");
                var aircraft8 = bmsDbGen.Units.GetAircraft("F-16", side: "red", maxDistanceNm: 100);
                var aircraft9 = bmsDbGen.Units.GetAircraft("F-16", side: "red", maxDistanceNm: 100, maxResults: 5);

                var groundThreats1 = bmsDbGen.Units.GetGroundThreats();
                var groundThreats2 = bmsDbGen.Units.GetGroundThreats("SA-2");
                // The ground threat samples give no side-only query; side appears only together
                // with a name and a distance.
                var groundThreats3 = bmsDbGen.Units.GetGroundThreats(maxDistanceNm: 100);
                var groundThreats4 = bmsDbGen.Units.GetGroundThreats(maxDistanceNm: 100, maxResults: 10);
                var groundThreats5 = bmsDbGen.Units.GetGroundThreats("SA-2", side: "red", maxDistanceNm: 100);
                var groundThreats6 = bmsDbGen.Units.GetGroundThreats("SA-2", side: "red", maxDistanceNm: 100, maxResults: 5);

                var airDefense1 = bmsDbGen.Units.GetAirDefense();
                // The second air defense sample already combines name and side, unlike the other
                // blocks, whose second sample is name only.
                var airDefense2 = bmsDbGen.Units.GetAirDefense("SA-2", side: "red");
                var airDefense3 = bmsDbGen.Units.GetAirDefense(maxDistanceNm: 100);
                var airDefense4 = bmsDbGen.Units.GetAirDefense(maxDistanceNm: 100, maxResults: 5);
                var airDefense5 = bmsDbGen.Units.GetAirDefense("SA-2", maxDistanceNm: 100);
                var airDefense6 = bmsDbGen.Units.GetAirDefense("SA-2", maxDistanceNm: 100, maxResults: 5);

                // The SAM and AAA blocks pass no side filter in any sample.
                var samSites1 = bmsDbGen.Units.GetSAMs();
                var samSites2 = bmsDbGen.Units.GetSAMs("SA-2");
                var samSites3 = bmsDbGen.Units.GetSAMs("SA-10");
                var samSites4 = bmsDbGen.Units.GetSAMs(maxDistanceNm: 100);
                var samSites5 = bmsDbGen.Units.GetSAMs(maxDistanceNm: 100, maxResults:5);
                var samSites6 = bmsDbGen.Units.GetSAMs("SA-2", maxDistanceNm: 100);
                var samSites7 = bmsDbGen.Units.GetSAMs("SA-2", maxDistanceNm: 100, maxResults: 5);

                var aaaUnits1 = bmsDbGen.Units.GetAAA();
                var aaaUnits2 = bmsDbGen.Units.GetAAA("ZSU");
                // AAA samples use a 50 nm radius, like the helicopter samples.
                var aaaUnits3 = bmsDbGen.Units.GetAAA(maxDistanceNm: 50);
                var aaaUnits4 = bmsDbGen.Units.GetAAA(maxDistanceNm: 50, maxResults: 5);
                var aaaUnits5 = bmsDbGen.Units.GetAAA("ZSU", maxDistanceNm: 50);
                var aaaUnits6 = bmsDbGen.Units.GetAAA("ZSU", maxDistanceNm: 50, maxResults: 5);

                var navalUnits1 = bmsDbGen.Units.GetNaval();
                var navalUnits2 = bmsDbGen.Units.GetNaval("OSA");
                var navalUnits3 = bmsDbGen.Units.GetNaval(side: "red");
                var navalUnits4 = bmsDbGen.Units.GetNaval(side: "blue");
                var navalUnits5 = bmsDbGen.Units.GetNaval(maxDistanceNm: 100);
                var navalUnits6 = bmsDbGen.Units.GetNaval(maxDistanceNm: 100, maxResults: 5);
                var navalUnits7 = bmsDbGen.Units.GetNaval("OSA", side: "red");
                var navalUnits8 = bmsDbGen.Units.GetNaval("OSA", side: "red", maxDistanceNm: 100);
                var navalUnits9 = bmsDbGen.Units.GetNaval("OSA", side: "red", maxDistanceNm: 100, maxResults: 5);

                // These closest-unit samples pair a distance limit with maxResults: 1, so each
                // returns at most one unit.
                var closestFighter = bmsDbGen.Units.GetFighters(maxDistanceNm: 100, maxResults: 1);
                var closestRedMig29 = bmsDbGen.Units.GetFighters("MiG-29", side: "red", maxDistanceNm: 100, maxResults: 1);
                var closestAttackAircraft = bmsDbGen.Units.GetAttackAircraft(maxDistanceNm: 100, maxResults: 1);
                var closestTanker = bmsDbGen.Units.GetTankers(maxDistanceNm: 150, maxResults: 1);
                var closestAADefense = bmsDbGen.Units.GetAirDefense(maxDistanceNm: 150, maxResults: 1);
                var closestSAM = bmsDbGen.Units.GetSAMs(maxDistanceNm: 150, maxResults: 1);
                var closestNamedSAM = bmsDbGen.Units.GetSAMs("SA-2", maxDistanceNm: 150, maxResults: 1);
                var closestAAA = bmsDbGen.Units.GetAAA(maxDistanceNm: 50, maxResults: 1);
                // The naval closest-unit samples search out to 200 nm, the widest radius used in
                // this file.
                var closestNaval = bmsDbGen.Units.GetNaval(maxDistanceNm: 200, maxResults: 1);
                var closestOSA = bmsDbGen.Units.GetNaval("OSA", maxDistanceNm: 200, maxResults: 1);

                // Returning true reports the sample run as done to RunBmsOperation.
                return true;
            }); // end Command.RunBmsOperation for query examples
        }

    }
}
