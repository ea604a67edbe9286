/*
 * Sorts log entries into system, firmware update or IP modify, numbered from zero.
 */
namespace NovaFinder
{
    public enum LogType
    {
        System = 0,
        FirmwareUpdate, 
        IPModify
    }
}
