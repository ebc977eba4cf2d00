/*
 * Attribute that carries an array of types, which Device.EventTypes reads from a device class as
 * its event types.
 */
namespace Renlerix.Enterprise.Automation.Devices
{
    using MivaTro.Enterprise.Infrastructure.Attributes;
    using System;

    public class DeviceTypesAttribute : ValueAttribute
    {
        #region Constructors

        public DeviceTypesAttribute(params Type[] deviceTypes)
            : base(deviceTypes)
        {
        }

        #endregion

    }
}
