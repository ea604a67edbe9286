/*
 * Lists the result codes for IP configuration and device operations, each paired through the
 * System.ComponentModel Description attribute with a short text meant for display. Only
 * ERROR_UNKNOWN has an explicit value; the rest count up from it, so ERROR_OK is 1 and
 * ERROR_FAILED is 2, and inserting a member shifts every later number.
 */
using System.ComponentModel;

namespace IP_Configure
{
    public enum NovaFinderErrorType
    {
        /// <summary>
        /// Zero is the default of any enum field, so a result that was never assigned reads as
        /// unknown rather than as success.
        /// </summary>
        [Description("Unknown error")]
        ERROR_UNKNOWN = 0,

        [Description("Success")]
        ERROR_OK,

        [Description("Failed")]
        ERROR_FAILED,

        [Description("Invalid ip address")]
        ERROR_INVALID_IP,

        [Description("Invalid subnet mask")]
        ERROR_INVALID_SUBNET,

        [Description("Invalid gateway")]
        ERROR_INVALID_GATEWAY,

        [Description("Invalid IPv4 form")]
        ERROR_INVALID_IPv4_FORM,

        /// <summary>
        /// This code and ERROR_UINT32_TO_IP_FAILED carry the same description, so only the enum
        /// value tells the two conversion directions apart.
        /// </summary>
        [Description("Error converting value")]
        ERROR_IP_TO_UINT32_FAILED,

        [Description("Error converting value")]
        ERROR_UINT32_TO_IP_FAILED,

        [Description("Failed to device manager update")]
        ERROR_DEVICE_MANAGER_UPDATE_FAILED,

        [Description("Failed to send command")]
        ERROR_SEND_COMMAND_FAILED,

        [Description("Failed to initialize semaphore")]
        ERROR_SEMAPHORE_INITIZLIZE_FAILED,

        [Description("Failed to initialize queue")]
        ERROR_QUEUE_INITIZLIZE_FAILED,

        [Description("Invalid firmware file")]
        ERROR_INVALID_FIRMWARE_FILE,

        [Description("Failed to firmware update")]
        ERROR_FIRMWARE_UPDATE_FAILED,

        [Description("Failed to ip modify ")]
        ERROR_IP_MODIFY_FAILED,

        [Description("Failed to connect")]
        ERROR_FAILED_TO_CONNECT,

        [Description("Failed to device reset")]
        ERROR_FAILED_TO_DEVICE_RESET,

        [Description("Failed to send ip address value")]
        ERROR_FAILED_TO_SEND_IP_ADDRESS_VALUE, 

        [Description("Failed to send subnet mask value")]
        ERROR_FAILED_TO_SEND_SUBNET_MASK_VALUE, 

        [Description("Failed to send gateway value")]
        ERROR_FAILED_TO_SEND_GATEWAY_VALUE, 

        [Description("Failed to change dhcp mode")]
        ERROR_FAILED_TO_CHANGE_DHCP_MODE,

        [Description("Failed to change static ip mode")]
        ERROR_FAILED_TO_CHANGE_STATIC_IP_MODE
    }
}
