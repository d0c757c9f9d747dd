/*
 * Extension methods on the shared LicensingManager that acquire a licence at startup and prompt
 * the user for one later. GetLicence loads the saved settings and takes a network licence from a
 * -lm command-line argument if one is given. Otherwise it follows the saved licence type, and when
 * no type is saved it scans for licence servers; captured licensing messages can replace the error
 * it returns. Prompt shows one SelectLicenceForm per manager, kept in a static cache, and
 * PromptLicencedFor repeats that prompt until the required modules are licensed or the user
 * declines.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MineSched.UI.Licencing
{
    public static class LicencingManagerExtensions
    {
        #region Member Fields

        /// <summary>
        /// Keyed by manager instance so repeated prompts reuse the same form; nothing here removes
        /// entries, so each cached form stays for the life of the process.
        /// </summary>
        private static readonly Dictionary<Util.Shared.Licensing.LicensingManager, SelectLicenceForm> CachedSelectLicenceForms = new Dictionary<Util.Shared.Licensing.LicensingManager, SelectLicenceForm>();

        #endregion

        /// <summary>
        /// Gets the Licence Setting
        /// </summary>
        /// <param name="licencingManager"></param>
        /// <returns></returns>
        public static Settings GetLicenceSettings(this Util.Shared.Licensing.LicensingManager licencingManager)
        {
            MineSchedSettings settings = MineSchedSettings.Load();
            return settings.Licencing;
        }

		/// <summary>
		/// Acquires a licence using the specified arguments. If an error occures the message will be returned, otherwise string.Empty
		/// </summary>
		/// <returns>String value that is empty if successful, or contain an error message if it is unsuccessful</returns>
		public static string GetLicence(this Util.Shared.Licensing.LicensingManager licencingManager, string[] args)
		{
			// isFirstTime is set only for a null or empty saved type; result stays empty on
			// success and otherwise holds an error text or the first-run marker string.
			var isFirstTime = false;
			var result = string.Empty;

			// Load Settings
			var settings = MineSchedSettings.Load();
			var licencingSettings = settings.Licencing;

			// Messages raised by the licensing library inside this block are collected so they can
			// stand in for the error text at the end.
			using (var messageCapture = Util.Shared.Licensing.LicensingManager.CaptureMessages())
			{
				/* PART 1: Licencing settings modified on the command line */
				if (args.Contains("-lm", StringComparer.InvariantCultureIgnoreCase))
				{
					string server = string.Empty;
					string classToUse = string.Empty;
					string serverAndPort = string.Empty;
					ushort portToUse = 0;

					// -lm is matched case-insensitively and its value must be the next argument,
					// so a trailing -lm with nothing after it gives the missing-server error.
					var argIndex = Array.FindIndex(args, s => s.Equals("-lm", StringComparison.InvariantCultureIgnoreCase));
					if (argIndex > -1 && args.Count() > argIndex + 1)
					{
						serverAndPort = args[argIndex + 1];

						// The value is host or host:port, e.g. "srv" gives port 1234 and
						// "srv:27000" gives 27000; a non-numeric or out-of-range port makes
						// Convert.ToUInt16 throw, and that exception leaves this method.
						string[] serverAndPortParts = serverAndPort.Split(':');
						server = serverAndPortParts[0];

						if (serverAndPortParts.Count() == 1)
						{
							portToUse = 1234;
						}
						else
						{
							portToUse = Convert.ToUInt16(serverAndPortParts[1]);
						}

						serverAndPort = string.Format("{0}:{1}", server, portToUse);

						// -class is optional; without it the class named "default" is requested.
						argIndex = Array.FindIndex(args, s => s.Equals("-class", StringComparison.InvariantCultureIgnoreCase));
						if (argIndex > -1 && args.Count() > argIndex + 1)
						{
							classToUse = args[argIndex + 1];
						}
						else
						{
							classToUse = "default";
						}

						// The 20 passed as timeout is the same value stored below; settings are
						// written and saved only when the provider returns an empty string, which
						// means success.
						result = licencingManager.Provider.UseNetworkLicence(serverAndPort, classToUse, 20);
						if (string.IsNullOrEmpty(result))
						{
							licencingSettings.Type = "Network";
							licencingSettings.NetworkServer = server;
							licencingSettings.NetworkClass = classToUse;
							licencingSettings.NetworkPort = portToUse;
							licencingSettings.TimeoutPeriod = 20;

							MineSchedSettings.Save(settings);
						}
					}
					else
					{
						result = "Missing licence server name in the command line arguments";
					}
				}
				else
				{
					/* PART 2: Licence method is determined by the saved licencing settings */
					switch (licencingSettings.Type)
					{
						// A missing type means nothing is configured yet, so acquisition is
						// deferred to the server scan after the switch.
						case null:
						case "":
							isFirstTime = true;
							break;
						case "Local":
							{
								var licenceFile = licencingSettings.LocalLicenceFile;
								var localHostId = licencingSettings.LocalHostId;
								var localDongleInstance = licencingSettings.LocalDongleInstance;

								result = licencingManager.Provider.UseLocalLicence(licenceFile, string.Empty, localHostId, true);

								if (string.IsNullOrEmpty(result))
								{
									licencingSettings.Type = "Local";
									licencingSettings.LocalLicenceFile = licenceFile;
									licencingSettings.LocalHostId = localHostId;
									licencingSettings.LocalDongleInstance = localDongleInstance;
								}
								break;
							}
						case "Network":
							{
								var server = licencingSettings.NetworkServer;
								// A stored port of zero falls back to 1234 and a non-positive
								// timeout to 20, and these effective values are written back into
								// the settings on success.
								var port = licencingSettings.NetworkPort == 0 ? (ushort)1234 : licencingSettings.NetworkPort;
								var classToUse = licencingSettings.NetworkClass;
								var serverAndPort = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", server, port);
								var timeout = licencingSettings.TimeoutPeriod <= 0 ? 20 : licencingSettings.TimeoutPeriod;

								result = licencingManager.Provider.UseNetworkLicence(serverAndPort, classToUse, timeout);
								if (string.IsNullOrEmpty(result))
								{
									licencingSettings.Type = "Network";
									licencingSettings.NetworkPort = port;
									licencingSettings.NetworkServer = server;
									licencingSettings.NetworkClass = classToUse;
									licencingSettings.TimeoutPeriod = timeout;
								}
								break;
							}
						case "None":
						// Any unrecognised type is handled like "None": the demo licence is used
						// and the stored type is normalised to "None".
						default:
							result = licencingManager.Provider.UseDemoLicence();
							licencingSettings.Type = "None";
							break;
					}

					if (isFirstTime)
					{
						// scan for license managers
						licencingManager.Provider.FindLicenceManagers(":1234");
						                                  
						// After the scan for managers on port 1234, each server found is tried in
						// turn with the "default" class; the first success is saved and ends the
						// loop.
						var activeServers = licencingManager.Provider.GetServers();

						// This marker is returned when no server is found or every attempt fails,
						// so the caller can tell a first run from a real error; it is restored
						// after each failed attempt.
						result = "ApplicationRunningFirstTime";

						foreach (var server in activeServers)
						{
							result = licencingManager.Provider.UseNetworkLicence(server, "default", 20);
							if (string.IsNullOrEmpty(result))
							{
								licencingSettings.Type = "Network";
								licencingSettings.NetworkPort = 1234;
								licencingSettings.NetworkServer = server;
								licencingSettings.NetworkClass = "default";
								licencingSettings.TimeoutPeriod = 20;

								MineSchedSettings.Save(settings);
								break;
							}

							result = "ApplicationRunningFirstTime";
						}
					}
				}

				// Duplicate messages are dropped and the rest joined one per line.
				string licenceServiceMessages = string.Join(Environment.NewLine, messageCapture.AllMessages.Distinct());

				// Captured messages replace the result only when the result is a real error, that
				// is neither empty nor the first-run marker, and at least one message was
				// captured.
				if (string.IsNullOrEmpty(result) == false && result.Equals("ApplicationRunningFirstTime") == false && string.IsNullOrEmpty(result) == false && string.IsNullOrEmpty(licenceServiceMessages) == false)
				{
					result = licenceServiceMessages;
				}
			}

			return result;
		}

        /// <summary>
        /// Creates the form on the first request for a manager and returns the cached one
        /// afterwards.
        /// </summary>
        private static SelectLicenceForm GetCachedSelectLicenceForm(Util.Shared.Licensing.LicensingManager licencingManager)
        {
            SelectLicenceForm form;
            if (!CachedSelectLicenceForms.TryGetValue(licencingManager, out form))
            {
                form = new SelectLicenceForm(licencingManager.Provider);
                CachedSelectLicenceForms.Add(licencingManager, form);
            }
            return form;
        }

        public static bool Prompt(this Util.Shared.Licensing.LicensingManager licencingManager, params string[] requiredModules)
        {
            SelectLicenceForm form = GetCachedSelectLicenceForm(licencingManager);

            // Set before every showing, since the one cached form serves requests for different
            // modules.
            form.RequiredModules = requiredModules; 

            // The first open form, if any, becomes the dialog owner and lends its icon; with no
            // open forms the dialog has no owner and no icon.
            Form owner = Application.OpenForms.Count == 0 ? null : Application.OpenForms[0];
            form.Icon = owner != null ? owner.Icon : null;

            return form.ShowDialog(owner) == DialogResult.OK;
        }

        public static bool PromptLicencedFor(this Util.Shared.Licensing.LicensingManager licencingManager, params string[] requiredModules)
        {
            // Returns at once, without showing any form, when the current licence already covers
            // the modules.
            if (licencingManager.LicencedFor(requiredModules))
            {
                return true; // We've got what we need
            }

            // Okay, the current licence isn't sufficient, prompt until we have something suitable, or the user cancels the selection
            do
            {
                // Each accepted prompt is followed by a fresh LicencedFor check, so the loop ends
                // only with a sufficient licence (true) or a dialog closed without OK (false).
                if (!Prompt(licencingManager, requiredModules))
                {
                    return false;
                }
            } while (!licencingManager.LicencedFor(requiredModules));

            return true;
        }

        public static bool PromptLicencedForCore(this Util.Shared.Licensing.LicensingManager licenceManager)
        {
            // Shortcut that requires the "Core Modules" module.
            return PromptLicencedFor(licenceManager, "Core Modules");
        }

    }
}
