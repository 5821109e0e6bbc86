/*
 * Acts as a small host for the phone managers. It takes an ini path and a log folder, initializes
 * an IP Centrex manager with them, and then either places one call to a given number or shows an
 * options window. The call path first uses a plug-in manager to list which phone manager each TAPI
 * driver line maps to, then prints the call events to the console while it connects, dials and
 * closes. The options path builds one TAPI control and one log, shares them with two settings
 * controls, and uses one Save button to save all three settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BluesOneIPlugins;
using PhonePlugInManager;
using TAPIEx;
using TelcenLibrary;

namespace PhoneManagersExample
{
    /// <summary>
    /// Fa la parte dell'host: la finestra delle opzioni con i tre controlli, oppure una chiamata
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // With fewer than two arguments the program prints its usage and exits before any
            // manager is created.
            if (args.Length < 2)
            {
                Console.WriteLine("PhoneManagersExample.exe <ini> <log folder> [<number>]");
                return;
            }

            IPhoneManager oCentrex = new PhoneManagerIPCentrex.PhoneManagerIPCentrex();
            oCentrex.InitializePhoneManager(args[0], args[1], true, LanguageOption.LO_INGLESE);

            // A third argument selects the call path; args[1] is passed there as the log folder
            // for the plug-in manager.
            if (args.Length > 2)
                Call(oCentrex, args[1], args[2]);
            else
                ShowOptions(oCentrex, args[0], args[1]);
        }

        static void Call(IPhoneManager oCentrex, string sLogFolder, string sNumber)
        {
            TelePhonePlugInManager oManager = new TelePhonePlugInManager();
            oManager.LogFilePath = sLogFolder;
            oManager.Initialize(new Dictionary<string, IPhoneManager> { { "PhoneManagerIPCentrex.dll", oCentrex } });
            foreach (string sLine in oManager.GetDriverTapiList())
            {
                Console.WriteLine("{0}: {1}", sLine, oManager.GetPhoneManagerToUse(sLine));
            }
            // The plug-in manager is uninitialized before the call, so it serves only the listing;
            // the Centrex manager stays in use.
            oManager.Uninitialize();

            // The handlers are attached before the connection opens, so any events raised by the
            // calls that follow are printed.
            oCentrex.StartCall += (iLine, oTipo, sNumero, sAltro) => Console.WriteLine("StartCall {0} {1} {2}", oTipo, sNumero, sAltro);
            oCentrex.AnswerCall += iLine => Console.WriteLine("AnswerCall");
            oCentrex.UnanswerCall += iLine => Console.WriteLine("UnanswerCall");
            oCentrex.HoldCallEvt += iLine => Console.WriteLine("HoldCall");
            oCentrex.EndCall += (iLine, bTrasferita) => Console.WriteLine("EndCall");

            oCentrex.OpenPhoneManagerConnection();
            Console.WriteLine("Connected: " + oCentrex.IsConnectionOpen());
            oCentrex.CallPhoneNumber(sNumber);
            oCentrex.CloseCall();
            oCentrex.ClosePhoneManagerConnection();
        }

        static void ShowOptions(IPhoneManager oCentrex, string sIni, string sLogFolder)
        {
            TAPIExCtl oTapi = new TAPIExCtl();
            // Initialize fills Lines from the native engine before the settings controls receive
            // the control.
            oTapi.Initialize();
            TlcLog oLog = new TlcLog();
            oLog.SetLogFile(sLogFolder + "\\PhoneManagersExample.log");
            // The log writes nothing unless it is enabled and has a non-empty file, so both are
            // set before the controls get it.
            oLog.EnableLog(true);

            PhoneManagerAlcatelOxo.PhoneManagerSettingsCtrl oOxo = new PhoneManagerAlcatelOxo.PhoneManagerSettingsCtrl();
            oOxo.Inizializza(sIni, oLog, oTapi, delegate { }, LanguageOption.LO_INGLESE);
            PhoneManagerElmeg.PhoneManagerSettingsCtrl oElmeg = new PhoneManagerElmeg.PhoneManagerSettingsCtrl();
            oElmeg.Inizializza(sIni, oLog, oTapi, delegate { }, LanguageOption.LO_INGLESE, new List<string>(), new List<string>());

            Button oSave = new Button();
            oSave.Text = "Save";
            oSave.Click += delegate
            {
                oCentrex.SavePhoneManagerOptionSettings();
                oOxo.SaveOption();
                oElmeg.SaveOption();
            };

            FlowLayoutPanel oPanel = new FlowLayoutPanel();
            oPanel.Dock = DockStyle.Fill;
            oPanel.FlowDirection = FlowDirection.TopDown;
            oPanel.Controls.AddRange(new Control[] { oCentrex.GetPhoneManagerControlSettings(delegate { }, LanguageOption.LO_INGLESE), oOxo, oElmeg, oSave });

            Form oForm = new Form();
            oForm.Text = "Options";
            oForm.ClientSize = new Size(360, 280);
            oForm.Controls.Add(oPanel);
            // Run blocks until the window closes, and only then is the TAPI engine freed.
            Application.Run(oForm);
            oTapi.Uninitialize();
        }
    }
}
