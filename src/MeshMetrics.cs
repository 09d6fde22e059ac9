/*
 * Reports the maximum, minimum, average and standard deviation of a mesh quality metric over a set
 * of faces and bodies. The metric type, and whether quality is shown, come from the mesh modeler
 * object. The figures come from the region mesh configuration, queried with a collection of
 * reference records built from the given topology references.
 */
using Ansys.Common.Interop.HydraMesh;
using Ansys.Common.Interop.idlDSLibrary;
using AnsysInterfaces.MeshModeler;
using OblaLio;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LorlaLin
{
	public class MeshMetrics : IMeshingMetrics
	{
		private IRegionMeshConfig _regionMeshConfig;

		private IAnsysModelManager _modelManager;

		private ILorlaLin _meshModeler;

		public MeshMetrics(IRegionMeshConfig iRegionMeshConfig, IAnsysModelManager modelManager, ILorlaLin meshModeler)
		{
			_regionMeshConfig = iRegionMeshConfig;
			_modelManager = modelManager;
			_meshModeler = meshModeler;
		}

		/// <summary>
		/// Wraps the single reference in a collection and delegates to the collection overload.
		/// </summary>
		public void GetMeshMetrics(IAnsysTopologyReference topologyReference, out double maxMetric, out double minMetric, out double avgMetric, out double stdDeviation)
		{
			ICollection<IAnsysTopologyReference> topologyReferences = new Collection<IAnsysTopologyReference>
			{
				topologyReference
			};
			GetMeshMetrics(topologyReferences, out maxMetric, out minMetric, out avgMetric, out stdDeviation);
		}

		public void GetMeshMetrics(ICollection<IAnsysTopologyReference> topologyReferences, out double maxMetric, out double minMetric, out double avgMetric, out double stdDeviation)
		{
			// All four outputs stay zero when quality display is off, when there is no region
			// configuration, or when no non-null references remain.
			maxMetric = 0.0;
			minMetric = 0.0;
			avgMetric = 0.0;
			stdDeviation = 0.0;
			if (!_meshModeler.ShowAmiMeshQualityFlag)
			{
				return;
			}
			if (_regionMeshConfig == null)
			{
				return;
			}
			MetricTypeEnum metricType = _meshModeler.MetricType;
			MetricSummary metricSummary = _regionMeshConfig.RegionMeshConfigProperty.GetMeshMetricSummary(metricType);
			IAnsDSRefDataColl ansDSRefDataColl = new AnsDSRefDataColl();
			foreach (IAnsysTopologyReference ansysTopologyReference in topologyReferences)
			{
				if (ansysTopologyReference != null)
				{
					// Each record carries the reference id and part id. Faces get the FB type and
					// bodies the TB type, while other topology types keep the default type.
					DSRefData dsrcData = default(DSRefData);
					dsrcData.m_id = ansysTopologyReference.ReferenceId;
					dsrcData.m_secondaryId = ansysTopologyReference.PartId;
					eTopologyType topologyType = ansysTopologyReference.TopologyType;
					if (topologyType != eTopologyType.ModelerFace)
					{
						if (topologyType == eTopologyType.ModelerBody)
						{
							dsrcData.m_type = DSRefType.DSRefType_SE_WS_TB;
						}
					}
					else
					{
						dsrcData.m_type = DSRefType.DSRefType_SE_WS_FB;
					}
					ansDSRefDataColl.Add(dsrcData);
				}
			}
			// An empty collection returns before the query, leaving the zeros in place.
			if (ansDSRefDataColl.Count == 0)
			{
				return;
			}
			metricSummary = _regionMeshConfig.RegionMeshConfigProperty.GetMeshMetricSummaryByRefColl(ansDSRefDataColl, metricType);
			maxMetric = metricSummary._MaxMetric;
			minMetric = metricSummary._MinMetric;
			avgMetric = metricSummary._AvgMetric;
			stdDeviation = metricSummary._StdDeviation;
		}
	}
}
