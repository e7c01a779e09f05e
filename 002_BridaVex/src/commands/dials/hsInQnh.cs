using BridaVex.keyStrokes;
using BridaVex.setup;
using BridaVex.VA;
using DraroNoSharedMem;
using Application = System.Windows.Application;
using System.Runtime.ConstrainedExecution;

namespace BridaVex.commands.dials
{
    internal class HsInQnh
    {


      
        internal static void Send(string inst, string value = "")
        {
            int newValue;
            string say = "";

            if (inst == "qnh")
            {
                // For the altimeter setting the value always comes from the first command segment,
                // and the value argument is not used.
                newValue = int.Parse(Globals.vaProxy.Command.Segment(1));
                say = newValue.ToString();
            }
            else
            {


                if (value == "")
                {
                    //used if user asked for a specific heading
                    string direction = Globals.vaProxy.Command.Segment(1);
                    string first = Globals.vaProxy.Command.Segment(2);
                    string second = Globals.vaProxy.Command.Segment(3);
                    // "Not set" means the voice command had no digit in that segment, so the first
                    // word must name a direction.
                    if (first == "Not set" && second == "Not set")
                    {

                        switch (direction)
                        {
                            case "current":

                                // This reads the aircraft's own heading from shared memory and
                                // copies it onto the dial.
                                newValue = int.Parse(sharedMem.SharedMem.GetReadings("currentHeading"));

                                say = "Current heading";
                                break;

                            case "north":
                                newValue = 0;
                                say = "north";
                                break;

                            case "east":
                                newValue = 90;
                                say = "east";
                                break;

                            case "south":
                                newValue = 180;
                                say = "south";
                                break;

                            case "west":
                                newValue = 270;
                                say = "west";
                                break;

                            default:
                                WellaVo.WriteToVaLog($"Wrong direction - cannot set heading to {direction}", "Orange");
                                return;

                        }
                    }
                    else
                    {
                        if (second == "Not set")
                        {
                            say = $"{direction} {first}";

                            // Two spoken digits name tens of degrees. Example: "2" and "7" join to
                            // 27, which becomes 270.
                            newValue = (int.Parse(direction + first)) * 10; // add zero to increment in 10s as va is missing out a zero

                        }
                        else
                        {
                            say = $"{direction} {first} {second}";
                            // Three spoken digits give the full heading. Example: "0", "4" and "5"
                            // give 45.
                            newValue = int.Parse(direction + first + second);
                        }
                    }
                }

                else
                {
                    // A caller-supplied value skips speech parsing entirely.
                    newValue = int.Parse(value);
                }

                // 360 is the same bearing as 0, and the dial is set to 0 instead. Values above 360
                // are logged and nothing is pressed.
                if (newValue == 360)
                {
                    newValue = 0;
                    say = "North";
                }
                else if (newValue > 360)
                {
                    WellaVo.WriteToVaLog($"Course out ouf range {newValue}", "Orange");
                    return;
                }

            }



         
            Tune(newValue, inst, say);

        }

        internal static void Tune(int target, string inst, string sayWhat)
        {

            string id;
            string keyCommandDown;
            string keyCommandUp;
            string keyCommandDown2;
            string keyCommandUp2;
            int hold;


            switch (inst)
            {
                case "heading":
                    keyCommandUp = "SimHsiHeadingInc";
                    keyCommandDown = "SimHsiHdgIncBy1";
                    keyCommandUp2 = "SimHsiHeadingDec";
                    keyCommandDown2 = "SimHsiHdgDecBy1";
                    hold = 5;
                    id = "hsiHeading";
                    break;

                case "course":
                    keyCommandUp = "SimHsiCourseInc";
                    keyCommandDown = "SimHsiCrsIncBy1";
                    keyCommandUp2 = "SimHsiCourseDec";
                    keyCommandDown2 = "SimHsiCrsDecBy1";
                    hold = 5;
                    id = "hsiCourse";
                    break;

                case "qnh":
                case "q n h":
                    keyCommandUp = "SimAltPressInc";
                    keyCommandDown = "SimAltPressIncBy1";
                    keyCommandUp2 = "SimAltPressDec";
                    keyCommandDown2 = "SimAltPressDecBy1";
                    hold = 3;
                    id = "altCalReading";
                    break;
                default:
                    keyCommandUp = "Err";
                    keyCommandDown = "Err";
                    keyCommandUp2 = "Err";
                    keyCommandDown2 = "Err";
                    hold = 0;
                    id = "Err";
                    break;
            }

            // An unknown instrument has no key names, so it is logged and no key is pressed.
            if (id == "Err")
            {
                WellaVo.WriteToVaLog("Error something when trying to set " + inst, "red");
                return;
            }

            // The current reading is parsed from a string in shared memory, and a non-numeric
            // reading throws here.
            dynamic current = int.Parse(sharedMem.SharedMem.GetReadings(id));
            int turnDir = 0;

            dynamic difference = (target - current);
            // When the dial already shows the target, nothing is pressed and no confirmation is
            // spoken.
            if (difference == 0) return;



            // The altimeter setting has no wrap, so it simply turns toward the target by the plain
            // difference.
            if (inst == "qnh")
            {
                if (difference < 0)
                {
                    difference = -difference;
                    turnDir = -1;
                }
                else
                {
                    turnDir = 1;
                }
            }
            else
            {

                // Heading and course wrap at 360, so the dial turns whichever way is shorter.
                // Example: current 350, target 10 gives -340, which is at most -180, so it turns
                // up by 20.
                if (difference >= 180)
                {
                    turnDir = -1;
                    difference = 360 - difference;
                }
                else if (difference >= 0)
                {
                    turnDir = 1;
                }
                else if (difference <= -180)
                {
                    turnDir = 1;
                    difference = 360 + difference;
                }
                else
                {
                    turnDir = -1;
                    difference = -difference;
                }


            }

            // The coarse key moves the dial by hold units and the By1 key by one unit. Example: a
            // difference of 23 with hold 5 gives 4 coarse presses and 3 single presses.
            dynamic adjust = difference / hold;
            dynamic remainder = difference % hold;

            string keyCommand;
            string keyCommand2;

            if(turnDir == 1)
            {
                keyCommand = keyCommandUp;
                keyCommand2 = keyCommandDown;


            }
            else
            {
                keyCommand = keyCommandUp2;
                keyCommand2 = keyCommandDown2;
            }



            // The coarse presses go first, then the single-step presses finish the remainder in
            // the same direction.
            Globals.Callbacks.Press(keyCommand, repeat: adjust, holdDownTime: 50, waitAfter: 10);
            Globals.Callbacks.Press(keyCommand2, repeat: remainder, holdDownTime: 50, waitAfter: 10);
            // The confirmation is spoken only after both batches of key presses have been sent.
            VA.CommandAttr.SaySomething(sayWhat, true);

        }
    }
}
