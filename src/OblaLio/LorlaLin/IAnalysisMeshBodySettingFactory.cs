/*
 * Contract for getting mesh settings for many bodies at once, keyed by body.
 */
namespace OblaLio.LorlaLin
{
    using System.Collections.Generic;
    using AnsysModelingInterfaces;

    public interface IAnalysisMeshBodySettingFactory
    {
        IDictionary<INominalBody, IAnalysisMeshBodySettings> GetSettings(ICollection<INominalBody> bodies);
    }
}
