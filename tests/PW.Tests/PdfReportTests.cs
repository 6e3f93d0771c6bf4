/*
 * Builds the PDF report for a simulated run and checks its extracted text. Each test starts a run
 * through MeasurementServiceTests and sets a constant power. ReportText then makes the PDF in a
 * fresh temporary directory, turns it back into text with the external pdftotext tool, and
 * restores the working directory. The tests check that the headings and run values appear, and
 * that a 0 W run shows no "NaN".
 */
using System;
using System.Diagnostics;
using System.IO;
using PW_PowerMeasurementSoftware;
using PW_PowerMeasurementSoftware.Presentation;
using PW_PowerMeasurementSoftware.Properties;
using PW_PowerMeasurementSoftware.Service.Logic;
using Xunit;

namespace PW.Tests
{
    /// <summary>The PDF report of a finished run, made as btnPDF_Click makes it and read back with pdftotext.</summary>
    [Collection("Windows")]
    public class PdfReportTests
    {
        [Fact]
        public void FinishedRun_ReportHasHeadingsAndRunValues()
        {
            // A manual-stop run of 120 s at 1.5 W, cycle time 300 s.
            MeasurementService service = MeasurementServiceTests.Start(null, 120);
            // The test expects Run to return 121 for a 120 s run, so the run must have finished
            // before the report is made.
            Assert.Equal(121, MeasurementServiceTests.Run(service, h => 1.5));
            service.m_ConditionSetting.rptEquip.Model = "試験機 Z1002";

            // The model name has Japanese characters, so finding it in the text also checks the
            // UTF-8 path from the PDF to pdftotext's output.
            string text = ReportText(service);
            foreach (string s in new[] { Resources.STR_PDF_TITLE, Resources.STR_PDF_SUMMARY, Resources.STR_PDF_EQUIPMENT_MODEL,
                Resources.STR_PDF_MEASURED_DATA_AVERAGEPOWER, Resources.STR_PDF_CYCLETIME, "試験機 Z1002", string.Format("{0:f2}W", 1.5), "1000ms", "00:05:00" })
            {
                Assert.Contains(s, text);
            }
        }

        [Fact]
        public void ZeroPowerRun_ReportShowsNoNumberForThePowerVariation()
        {
            // An appliance that draws nothing: the variation relative to a 0 W maximum has no value.
            MeasurementService service = MeasurementServiceTests.Start(null, 120);
            Assert.Equal(121, MeasurementServiceTests.Run(service, h => 0));
            // A power variation divided by a 0 W maximum gives a double NaN, and formatting that
            // prints "NaN", so this text must not appear.
            Assert.DoesNotContain("NaN", ReportText(service));
        }

        /// <summary>Makes the report as btnPDF_Click makes it and returns its text.</summary>
        private static string ReportText(MeasurementService service)
        {
            string cwd = Environment.CurrentDirectory;
            // A unique directory per call keeps report.pdf and any other files written relative to
            // the working directory apart between runs.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pw_pdf_" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.CurrentDirectory = dir;
            try
            {
                // btnPDF_Click
                var pdf = new PDFOutputService(service, Path.GetFullPath("report.pdf"));
                pdf.UserCustomSetting = new UserCustomizeSetting();
                pdf.GetPDFOut();
                using (var target = new MeasureTarget(service))
                {
                    // The graph data is updated and the image taken after GetPDFOut and before
                    // Print, in that order.
                    target.UpdateGraphData();
                    target.GetGraphImage();
                }
                pdf.Print();

                // The trailing "-" makes pdftotext write to stdout; UseShellExecute false lets the
                // relative report.pdf resolve against the changed current directory.
                var info = new ProcessStartInfo("pdftotext", "-enc UTF-8 report.pdf -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 };
                using (Process p = Process.Start(info))
                {
                    // Reading stdout to the end before WaitForExit keeps the child from blocking
                    // on a full pipe.
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    Assert.Equal(0, p.ExitCode);
                    return text;
                }
            }
            finally
            {
                // Restored before the delete, so the directory is no longer the current one when
                // it is removed.
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }
    }
}
