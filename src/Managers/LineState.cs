/*
 * Declares fourteen named states, Start and End among them, with no behavior of their own.
 */
using OVRAT_Project.Model;


namespace OVRAT_Project.Managers
{
    internal enum LineState { FindServerNames, PendingServerName, ServerName, FindFRU, PendingOA1, PendingOAFirmware, FindServersInfo, PendingServerInfo, PendingMGI, PendingILOFirmware, FindEnclosureInfo, PendingEncSerialNumber, Start, End }
}
