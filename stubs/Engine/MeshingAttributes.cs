// Stand-in for the Ansys meshing engine (COM interop): meshing attributes (size defaults, sweepable bodies). Not the real engine.
using System;
using System.Collections.Generic;
using Ansys.Common.Interop.AnsCoreObjects;
using Ansys.Common.Interop.AnsysBRep;
using Ansys.Common.Interop.DSPartMgr;

namespace Ansys.Common.Interop.AnsCOMExecutor
{
    /// <summary>
    /// Size-function defaults and sweep analysis of the box bodies of an assembly.
    /// </summary>
    public class MeshingAttributes
    {
        private readonly Dictionary<uint, ABrSurfaceBody> _bodies = new Dictionary<uint, ABrSurfaceBody>();
        private readonly Dictionary<uint, List<ABrSurfaceBody>> _bodiesByPart = new Dictionary<uint, List<ABrSurfaceBody>>();

        /// <summary>
        /// Reads the bodies of the assembly's parts.
        /// </summary>
        public void InitializeMeshingAttributesUsingPmPartMgr(uint assemblyId, IPmPartMgr partManager)
        {
            _bodies.Clear();
            _bodiesByPart.Clear();
            IPmAssembly assembly = partManager == null ? null : partManager.get_AssemblyById(assemblyId);
            if (assembly == null)
            {
                return;
            }
            IPmPartColl parts = assembly.get_Parts(1);
            for (uint i = 1; i <= parts.Count; i++)
            {
                PmPart part = parts[i] as PmPart;
                if (part == null)
                {
                    continue;
                }
                List<ABrSurfaceBody> list = new List<ABrSurfaceBody>(part.BoxBRep.BoxBodies);
                _bodiesByPart[part.Id] = list;
                foreach (ABrSurfaceBody body in list)
                {
                    _bodies[body.Id] = body;
                }
            }
        }

        /// <summary>
        /// Cells across a gap for a relevance in [-100, 100]: 3 at 0, 1 at -100, 5 at 100.
        /// </summary>
        public uint ComputeNumCellGapSF(double relevance)
        {
            return (uint)Math.Max(1, Math.Round(3.0 + Clamp(relevance) / 50.0));
        }

        /// <summary>
        /// Maximum face size: the diagonal over 20 (coarse), 40 (medium) or 80 (fine) divisions, scaled by relevance.
        /// </summary>
        public double ComputeMaxFaceSizeSF(uint relevanceCenter, double relevance, double diagonal)
        {
            double divisions = 20.0 * Math.Pow(2.0, Math.Min(relevanceCenter, 2u));
            return diagonal / (divisions * (1.0 + Clamp(relevance) / 200.0));
        }

        /// <summary>
        /// Growth rate: 1.85 for a fast transition, 1.2 for a slow one, lowered as relevance rises.
        /// </summary>
        public double ComputeGrowthRateSF(uint transitionOption, double relevance)
        {
            double rate = transitionOption == 0 ? 1.85 : 1.2;
            return Math.Max(1.05, rate - Clamp(relevance) * 0.001);
        }

        /// <summary>
        /// Curvature normal angle in radians: 91, 75 or 60 degrees for a coarse, medium or fine span angle center.
        /// </summary>
        public double ComputeCurvatureNormalAngleSF(uint spanAngleCenter, double relevance)
        {
            double degrees = spanAngleCenter == 0 ? 91.0 : spanAngleCenter == 1 ? 75.0 : 60.0;
            degrees *= 1.0 - Clamp(relevance) / 400.0;
            return degrees * Math.PI / 180.0;
        }

        private static double Clamp(double relevance)
        {
            return Math.Max(-100.0, Math.Min(100.0, relevance));
        }

        /// <summary>
        /// A solid box with positive extents sweeps along its longest axis.
        /// </summary>
        public bool IsBodySweepable(uint bodyRefId)
        {
            ABrSurfaceBody body;
            return _bodies.TryGetValue(bodyRefId, out body) && IsSweepable(body);
        }

        private static bool IsSweepable(ABrSurfaceBody body)
        {
            return body.IsSolid && body.Extent(0) > 0 && body.Extent(1) > 0 && body.Extent(2) > 0;
        }

        public IAnsUINTColl FindSweepableBodiesOnPart(uint partId)
        {
            AnsUINTColl result = new AnsUINTColl();
            foreach (ABrSurfaceBody body in BodiesOf(partId))
            {
                if (IsSweepable(body))
                {
                    result.Add(body.Id);
                }
            }
            return result;
        }

        /// <summary>
        /// Sweepable bodies of a part, the source/target faces of each (the faces across its longest axis) and the
        /// mappable faces (its side faces, and the faces of sheet bodies).
        /// </summary>
        public void FindAllSweepableBodiesOnPart(uint partId, out IAnsUINTColl bodies, out IAnsUINTColl sourceFaces, out IAnsUINTColl mapFaces)
        {
            if (!_bodiesByPart.ContainsKey(partId))
            {
                throw new ArgumentException("Unknown part " + partId);
            }
            AnsUINTColl bodyIds = new AnsUINTColl();
            AnsUINTColl sources = new AnsUINTColl();
            AnsUINTColl maps = new AnsUINTColl();
            foreach (ABrSurfaceBody body in BodiesOf(partId))
            {
                if (IsSweepable(body))
                {
                    bodyIds.Add(body.Id);
                }
                AddFaces(body, sources, maps);
            }
            bodies = bodyIds;
            sourceFaces = sources;
            mapFaces = maps;
        }

        public void FindAllSweepableBodyInfo(uint bodyRefId, out IAnsUINTColl sourceFaces, out IAnsUINTColl mapFaces)
        {
            ABrSurfaceBody body;
            if (!_bodies.TryGetValue(bodyRefId, out body))
            {
                throw new ArgumentException("Unknown body " + bodyRefId);
            }
            AnsUINTColl sources = new AnsUINTColl();
            AnsUINTColl maps = new AnsUINTColl();
            AddFaces(body, sources, maps);
            sourceFaces = sources;
            mapFaces = maps;
        }

        private static void AddFaces(ABrSurfaceBody body, AnsUINTColl sources, AnsUINTColl maps)
        {
            if (IsSweepable(body))
            {
                int axis = 0;
                for (int a = 1; a < 3; a++)
                {
                    if (body.Extent(a) > body.Extent(axis))
                    {
                        axis = a;
                    }
                }
                for (int f = 0; f < 6; f++)
                {
                    if (f / 2 == axis)
                    {
                        sources.Add(body.FaceIds[f]);
                    }
                    else
                    {
                        maps.Add(body.FaceIds[f]);
                    }
                }
                return;
            }
            if (body.IsSolid)
            {
                return;
            }
            for (int f = 0; f < 6; f++)
            {
                int a = f / 2;
                int b = a == 0 ? 1 : 0;
                int c = a == 2 ? 1 : 2;
                bool flatDuplicate = body.Extent(a) <= 0 && f % 2 == 1;
                if (body.Extent(b) > 0 && body.Extent(c) > 0 && !flatDuplicate)
                {
                    maps.Add(body.FaceIds[f]);
                }
            }
        }

        private IEnumerable<ABrSurfaceBody> BodiesOf(uint partId)
        {
            List<ABrSurfaceBody> list;
            return _bodiesByPart.TryGetValue(partId, out list) ? list : new List<ABrSurfaceBody>();
        }
    }
}
