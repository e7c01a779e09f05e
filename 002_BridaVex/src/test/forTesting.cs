using BridaVex.keyStrokes;
using BridaVex.setup;
using BridaVex.VA;
using System.Threading;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;

namespace BridaVex.test
{
    public class ForTesting

    {
        /// <summary>
        /// Logs up to 21 numbers half a second apart, polling the stop flag before each so a stop
        /// request ends the loop within about 500 ms.
        /// </summary>
        public static void SendStopAllTest()
        {
            for (int i = 0; i <= 20; i++)
            {
                if (Status.CheckTermFlag()) return;
                Thread.Sleep(500);

                WellaVo.WriteToVaLog(i.ToString(), "purple");
            }
        }


        /// <summary>
        /// Presses the fuel pump Norm callback, held down 100 ms.
        /// </summary>
        public static void SendCallback()
        {
            var callbacks = Globals.CallBacks;
            Globals.Callbacks.Press("SimFuelPumpNorm", "Fuel pump Norm", holdDownTime: 100);
        }

        public static void TestPhrase()
        {
            // Writes the current command name between arrows so stray spaces in the phrase show up
            // in the log.
            string cmd = Globals.vaProxy.Command.Name();
            WellaVo.WriteToVaLog("cmd=>" + cmd + "<=", "orange");
        }

        public static void PrintPdf()
        {
            // Writes a one-page Helvetica test file to a fixed absolute path; the using block
            // disposes the document after saving.
            using (PdfDocument document = new PdfDocument())
            {
                // Add a page to the document.
                PdfPage page = document.Pages.Add();

                // Create PDF graphics for a page.
                PdfGraphics graphics = page.Graphics;

                // Create a font.
                PdfFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 20);

                // Draw the text.
                graphics.DrawString("Hello World!!!", font, PdfBrushes.Black, new System.Drawing.PointF(0, 0));

                //Save the document.
                document.Save("f:\\Downloads\\New\\temp\\Output.pdf");
            }
        }
    }
}
