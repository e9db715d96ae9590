/*
 * Declares enums for the setup wizard steps, the deregistration steps and the report types.
 */
using System.Management;
using DraveTor.UI.Forms;

namespace DraveTor.UI.Forms
{
    #region Wizard Steps
    public enum EnumWizardSteps
    {
        Start,
        PersonalPlate,
        NewDevice,
        NewSetup,
        NewSecurity,
        Finish,
        PersonalPassword,
        DeviceReplacement,
        /// <summary>
        /// Setting this to 9 skips 8, so the members after it run from EnvironmentSettings at 10 to
        /// Tip2 at 16.
        /// </summary>
        IncorrectFirmware = 9,
        EnvironmentSettings,
        UserRegistration,
        UserSecurity,
        UserTerms,
        Share,
        Tip1,
        Tip2
    }
    #endregion

    #region Deregister Steps
    public enum DeregisterStep
    {
        Start,
        Security,
        Confirm,
        Process
    }
    #endregion

    #region Reports
    public enum ReportTypes
    { TripSummary, TripDetail, Filtered }

    #endregion
}
