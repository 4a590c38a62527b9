using System;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Primary.Config
{
    /// <summary>
    /// A named configuration: its entries by name.
    /// </summary>
    public interface IIxvitixConfiguration
    {
        IxvitixMap<String, Object> ConfigurationEntries { get; }
    }
}
