/*
 * Opens every window of the program in turn, lets its startup handlers run, and checks it shows
 * controls without raising exceptions. A separate test clicks the main window's close button and
 * checks that two config files appear. Each test runs in its own temporary current directory. The
 * collection turns off parallel runs because the current directory is shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware;
using PW_PowerMeasurementSoftware.Entity.Serialize;
using PW_PowerMeasurementSoftware.Logger;
using PW_PowerMeasurementSoftware.Presentation;
using PW_PowerMeasurementSoftware.Service.Logic;
using Xunit;

namespace PW.Tests
{
    /// <summary>The window tests change the current directory, so they run alone.</summary>
    [CollectionDefinition("Windows", DisableParallelization = true)]
    public class WindowsCollection { }

    /// <summary>Each window of the program opens with its controls (run under xvfb-run).</summary>
    [Collection("Windows")]
    public class WindowTests
    {
        /// <summary>
        /// Each call gives a fresh service, so no two windows share measurement state.
        /// </summary>
        static MeasurementService NewService()
        {
            return new MeasurementService(new PowerMeasurementLogger(), new ExaminationConditionSetting());
        }

        /// <summary>
        /// Some windows need a setup call before Show, which their lambdas make before returning
        /// the form.
        /// </summary>
        static readonly Dictionary<string, Func<Form>> Factories = new Dictionary<string, Func<Form>>
        {
            { "Main", () => new global::PW_PowerMeasurementSoftware.PW_PowerMeasurementSoftware() },
            { "AddDlgForPMS", () => new AddDlgForPMS("1") },
            { "TestTargetInfoDlg", () => new TestTargetInfoDlg(NewService()) },
            { "SupplyVoltageDlg", () => new SupplyVoltageDlg(NewService()) },
            { "MeasureTarget", () => { var f = new MeasureTarget(NewService()); f.InitializeYAxisValue(); return f; } },
            { "SupplyVoltage", () => new SupplyVoltage(NewService()) },
            { "StopFactorValue", () => { var f = new StopFactorValue(NewService()); f.InitLabelText(); return f; } },
            { "PDFReportCommentInput", () => new PDFReportCommentInput(NewService()) },
            { "OptionSetting", () => new OptionSetting(new UserCustomizeSetting()) },
            { "LanguageSelectForPMS", () => new LanguageSelectForPMS("en-US") },
            { "Splash", () => new Splash() },
        };

        /// <summary>
        /// Yields one case per factory key, so adding a window to Factories adds a test case.
        /// </summary>
        public static IEnumerable<object[]> WindowNames()
        {
            foreach (string name in Factories.Keys) yield return new object[] { name };
        }

        /// <summary>Shows the window, lets its Load/Shown handlers run, and returns it with any exception they raised.</summary>
        static Form Open(string name, List<Exception> errors)
        {
            // WinForms sends exceptions from UI-thread event handlers to
            // Application.ThreadException, so this collects them instead of letting them escape.
            ThreadExceptionEventHandler record = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += record;
            try
            {
                Form form = Factories[name]();
                form.Show();
                // DoEvents pumps the message queue so the Load and Shown handlers run before the
                // checks.
                Application.DoEvents();
                return form;
            }
            finally
            {
                // The handler is removed in finally so later tests do not add to this list.
                Application.ThreadException -= record;
            }
        }

        [Theory]
        [MemberData(nameof(WindowNames))]
        public void Window_OpensWithItsControlsAndCloses(string name)
        {
            string cwd = Environment.CurrentDirectory;
            // Files the window writes on load land in this fresh directory, not in the test run's
            // directory.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pw_win_" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var errors = new List<Exception>();
                Form form = Open(name, errors);
                Assert.Empty(errors);
                Assert.True(form.Visible);
                Assert.NotEmpty(form.Controls);
                form.Close();
                form.Dispose();
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void MainWindow_CloseButtonWritesConditionAndUserCustomFiles()
        {
            string cwd = Environment.CurrentDirectory;
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pw_close_" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.CurrentDirectory = dir;
            try
            {
                var errors = new List<Exception>();
                Form form = Open("Main", errors);
                // btnClose is a private instance field of the main form, so it is reached through
                // reflection.
                var btnClose = (Button)form.GetType().GetField("btnClose", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                btnClose.PerformClick();
                // Pumps the queue so the click's handler and the close it triggers complete before
                // the checks.
                Application.DoEvents();

                Assert.Empty(errors);
                Assert.False(form.Visible);
                // The files are looked up in dir, so they must be written relative to the current
                // directory.
                Assert.True(File.Exists(Path.Combine(dir, "ExaminationCondition.config")));
                Assert.True(File.Exists(Path.Combine(dir, "UserCustom.config")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}
