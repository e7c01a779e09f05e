using BridaVex.commands.icp;
using BridaVex.map;
using BridaVex.setup;
using System;
using Icp = BridaVex.commands.icp.Icp;
using Sim = BridaVex.commands.sim.Sim;

namespace BridaVex.commands.other
{
    public class ComIlsTacan
    {
        public static void SwitchComTower() // One button push gets next tower
        {
            var airport = Globals.DraroNoRunway;

            // An empty Name means no airport has been selected yet, so there is nothing to tune.
            if (airport.Name == "")
            {
                Config.SaySomething("Unable", true);
                WellaVo.WriteToVaLog("No airport selected for command SwitchComTower", "orange");
                return;
            }

            string position = Globals.vaProxy.Command.Segment(1);
            SetComKnownFreq(airport.Name, position);
        }

        public static void SetComKnownFreq(string tower = "", string position = "approach", bool isQuiet = false)
        {
            string airport;

            Airport currentAirport;
            var keyValues = Globals.DraroNoAirportsData;

            // An empty tower means the airport and position come from command segments 2 and 3.
            // Any other tower keeps the position argument, which defaults to "approach".
            if (tower == "")
            {
                airport = Globals.vaProxy.Command.Segment(2);
                position = Globals.vaProxy.Command.Segment(3);
            }
            else
            {
                airport = tower;
            }

            string sayWhat = $"{airport} {position}";
            if (keyValues.TryGetValue(airport, out currentAirport))
            {
                string frequency;
                // An unrecognised position falls back to the approach frequency. The confirmation
                // still speaks the position as it was given.
                switch (position)
                {
                    case "approach":
                        frequency = currentAirport.UhfApproach;
                        break;
                    case "departure":
                        frequency = currentAirport.UhfDeparture;
                        break;
                    case "tower":
                        frequency = currentAirport.UhfTower;
                        break;
                    case "ground":
                        frequency = currentAirport.UhfGround;
                        break;
                    case "atis":
                        frequency = currentAirport.ATIS_freq;
                        break;
                    default:
                        frequency = currentAirport.UhfApproach;
                        break;
                }
                // ATIS is the only position tuned on COM2; every other position goes to COM1.
                if (position == "atis")
                {
                    CmdSelect.RunIcpCommand(() => Icp.SetComFreq("2", frequency));
                }
                else
                {
                    CmdSelect.RunIcpCommand(() => Icp.SetComFreq("1", frequency));
                }

                if (!isQuiet) VA.CommandAttr.SaySomething(sayWhat, true);

                // Only a known airport becomes Globals.DraroNoRunway, so a later SwitchComTower
                // reuses it. A failed lookup leaves the previous selection unchanged.
                Globals.DraroNoRunway = currentAirport;
            }
            else
            {
                WellaVo.WriteToVaLog($"Could not find {airport} {position}", "orange");
                WellaVo.Log($"Could not find {airport} {position}");
            }
        }

        public static void TuneAirportTacan(string tower = "", bool isQuiet = false, bool acquireLock = true)
        {
            Airport currentAirport;
            var sim = new Sim();
            string sayWhat;
            string airport;
            var keyValues = Globals.DraroNoAirportsData;

            if (tower =="")
            {
                airport = Globals.vaProxy.Command.Segment(1);
                sayWhat = airport;
            }
            else
            {
                airport = tower;
                sayWhat = "";
            }

            if (keyValues.TryGetValue(airport, out currentAirport))
            {
                // A field with no TACAN channel, or with band "0", returns silently. Nothing is
                // tuned and nothing is logged or spoken.
                if (currentAirport.TacanChannel == "" || currentAirport.TacanBand == "0") return;

                Action tuneAction = () =>
                {
                    Icp.SetTacanChannel(currentAirport.TacanChannel, currentAirport.TacanBand);
                    Icp.SetTacanMode("ground");
                    sim.SetNavMode("ils tacan");
                    if (!isQuiet) VA.CommandAttr.SaySomething(sayWhat, true);
                };

                // Pass acquireLock false only when the caller already holds the ICP lock.
                // Otherwise the work is queued through CmdSelect.RunIcpCommand like the COM
                // tuning.
                if (acquireLock)
                {
                    CmdSelect.RunIcpCommand(tuneAction);
                }
                else
                {
                    tuneAction();
                }
            }
            else
            {
                WellaVo.WriteToVaLog($"Could not find {airport}", "orange");
                WellaVo.Log($"Could not find {airport}");
            }
        }

        public static void PrepForLanding(Sim sim)
        {
            string airport = Globals.vaProxy.Command.Segment(1);
            SetComKnownFreq(airport, "approach");
            // isQuiet is true here so only the airport name is spoken at the end of the sequence.
            TuneAirportTacan(airport, true);
            sim.AllLightsFlash(true);
            Config.SaySomething(airport); // Just the airport name confirms PrepForLanding engaged
        }

        public static void TuneNearestRunway()
        {
            var keyData = FindAirport.NearestOrDistance(true, false, false, true);
            // "Not supported" is the sentinel returned when no nearest field can be found.
            if (keyData == "Not supported") return;

            Config.SaySomething("Tuning for " + keyData);
            // COM tuning stays quiet here because "Tuning for" has already been spoken.
            SetComKnownFreq(keyData, "approach", true);
            TuneAirportTacan(keyData, true);
        }
    }
}
