/*
 * Plugs the importer into the host application: it sets up licensing and the converter's
 * synchronization context, registers the add-in's commands, and adds its menus. Load stores the
 * services, initialises the trial period and registers three named commands through a command
 * target. It then queues OnFirstIdle at application-idle priority, so the menus are built only
 * after the host has set up its command bars. The welcome dialog is shown when the splash screen
 * closes, unless the settings suppress it, and Unload saves the settings.
 */
using System;
using System.Collections.Generic;
using Microsoft.Expression.Extensibility;
using Microsoft.Expression.Framework.Commands;
using Microsoft.Expression.Framework.Extensions.Enumerable;

namespace ExpressionBlendAddin
{
    internal class SilverXPackage : IPackage
    {
        /// <summary>
        /// Kept from Load for OnFirstIdle and the welcome dialog, both of which run later.
        /// </summary>
        IServices services;
        /// <summary>
        /// Keys are the command names that the menu buttons in OnFirstIdle refer to, so a key
        /// renamed here must also be renamed there.
        /// </summary>
        Dictionary<string, ICommand> commands;
        CommandTarget commandTarget;

        public SilverXPackage()
        {
        }

        public void Load(IServices services)
        {
            // Stored first because every later step, including the queued OnFirstIdle, resolves
            // services through this field.
            this.services = services;

            // Init the licensing module
            LicenseProvider.TrialPeriod.Init(ProductRegistrationHelper.DorteTroExpressionProductCode);

            // Set the current thread as UI thread for the converter so if needed we can synchronize
            // code to the UI thread.
            SilverXSdk.SwfToSilverlightConverter.CurrentSynchronizationContext = System.Threading.SynchronizationContext.Current;

            // Subscribing to the splash screen's Closed event delays the welcome dialog until the
            // startup splash is gone.
            var infoService = services.GetService(typeof(Microsoft.Expression.Framework.IExpressionInformationService)) as Microsoft.Expression.Framework.ExpressionInformationService;
            infoService.Application.WelcomeSplashScreen.Closed += WelcomeSplashScreen_Closed;

            commands = new Dictionary<string, ICommand>
            {
                {"Application_Import_Flash", new Commands.ImportFromFlashCommand(services)},
                {"SilverX_AboutSilverXExpression", new Commands.ShowAboutDialogCommand()},
                {"SilverX_SilverXOnWeb", new Commands.OpenProductWebSiteCommand()},
            };

            commandTarget = new CommandTarget();
            // Every dictionary entry is added to a single target, which the command service then
            // routes commands to by name.
            commands.ForEach(pair => commandTarget.AddCommand(pair.Key, pair.Value));
            
            var service = services.GetService(typeof(ICommandService)) as CommandService;
            service.AddTarget(commandTarget);

            // Register for OnFirstIdle
            Microsoft.Expression.Framework.UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, (Action)(() => OnFirstIdle()));
        }

        public void Unload()
        {
            // Persists any settings changed during the session, such as the welcome dialog flag,
            // when the package is unloaded.
            Settings.Default.Save();
        }

        public void OnFirstIdle()
        {
            // Search for main menu
            var commandBarService = services.GetService(typeof(Microsoft.Expression.Framework.UserInterface.ICommandBarService)) as Microsoft.Expression.Framework.UserInterface.CommandBarService;
            var commandBars = commandBarService.CommandBars;

            // With no command bars yet, nothing is inserted and the menus are not retried.
            if (commandBars.Count > 0)
            {
                var mainMenu = commandBars.FindCommandBar("MainMenu");
                var windowMenuIndex = mainMenu.FindCommandBarMenuIndex("Window");

                // SilverX menu
                var silverXMenu = mainMenu.Items.InsertMenu(windowMenuIndex, "SilverX", StringTable.DorteTro);
                silverXMenu.Items.AddButton("SilverX_SilverXOnWeb", StringTable.DorteTroOnWeb);
                silverXMenu.Items.AddSeparator();
                silverXMenu.Items.AddButton("SilverX_AboutSilverXExpression", StringTable.AboutDorteTroExpression);

                // Insert Flash import command in File  menu
                var fileMenu = mainMenu.FindCommandBarMenu("File");
                var importFlashButtonIndex = fileMenu.Items.FindCommandBarButtonIndex("Application_Import_Illustrator");
                // Placed at the index of the existing Illustrator import button, so the Flash
                // import item sits just before it in the File menu.
                fileMenu.Items.InsertButton(importFlashButtonIndex, "Application_Import_Flash", StringTable.ImportFromFlash);
            }
        }

        void WelcomeSplashScreen_Closed(object sender, EventArgs e)
        {
            // The setting is read each time the splash screen closes, so a choice saved to the
            // settings takes effect the next time.
            if (!Settings.Default.DoNotShowWelcomeDialog)
            {
                var welcomeDialog = new Dialogs.WelcomeDialog(services);
                welcomeDialog.ShowDialog();
            }
        }
    }
}
