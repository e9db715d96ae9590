/*
 * Declares global-namespace enums for the Facebook share or like mode, the vehicle cost types and
 * the process DPI awareness levels.
 */
using System;
using DraveTor.UI;
using DraveTor.UI.Forms;
using DraveTor.Sentient;
using DraveTor.BusinessObjects;

public enum EnumFacebookMode
{
    Share,
    Like
}

public enum EnumVehicleCostTypes
{
    Vehicle,
    Mileage
}

#region Windows 10 DPI Change Monitor Hooks
/// <summary>
/// Create C# Enum for the Process_DPI_Awareness enum
/// https://msdn.microsoft.com/en-us/library/windows/desktop/dn280512(v=vs.85).aspx
/// </summary>
public enum PROCESS_DPI_AWARENESS
{
    /// <summary>
    /// Keep these values at 0, 1 and 2 so they match the native Windows values.
    /// </summary>
    Process_DPI_Unaware = 0,
    Process_System_DPI_Aware = 1,
    Process_Per_Monitor_DPI_Aware = 2
}
#endregion
