/*
 * Contract for getting face mesh settings for one face or a group, or creating them under a part.
 */
namespace OblaLio.LorlaLin
{
    using System.Collections.Generic;
    using AnsysModelingInterfaces;

    public interface IAnalysisMeshFaceSettingFactory
    {
        IAnalysisMeshFaceSettings GetSettings(INominalFace face);
        IAnalysisMeshFaceSettings GetSettings(ICollection<INominalFace> faces);
        IAnalysisMeshFaceSettings Create(IPart parent, ICollection<INominalFace> nomFaces);
    }
}
