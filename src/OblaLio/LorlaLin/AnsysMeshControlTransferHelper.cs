/// <summary>
/// Helper class to handle the transference of mesh controls when surgery operations are made on a DesignBody.
/// </summary>
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// Provide methods to transfer mesh controls between faces.
    /// </summary>
    public static class AnsysMeshControlTransferHelper
    {
        #region Mesh Face Sizing

        /// <summary>
        /// Provides methods to transfer face sizing controls between faces.
        /// </summary>
        /// <param name="sourceFaceControl">Source face control to be transfered.</param>
        /// <param name="sourceFaces">Source faces, might not include all the faces from the control.</param>
        /// <param name="destinationFaces">The receiving faces on which control will be transfered.</param>
        public static void TransferMeshFaceWithSizeControl(IAnalysisMeshFaceControl sourceFaceControl,
            ICollection<INominalFace> sourceFaces,
            ICollection<INominalFace> destinationFaces)
        {
            // Returns with nothing changed when there is no control to transfer. No face is
            // detached, and nothing is created or deleted.
            if (sourceFaceControl == null)
            {
                return;
            }
            // Groups destination faces by parent body. Outside the single-body case, each body
            // then receives one new control that covers all of its destination faces.
            var destinationControlVolumeFaces = new Dictionary<INominalBody, List<INominalFace>>();
            // True when every source face has been deleted, and also when sourceFaces is empty,
            // because All returns true on an empty sequence. This flag selects per-face creation
            // below and decides whether the source control is rebuilt and deleted at the end.
            var nonCreatingFaces = sourceFaces.All(t => t.IsDeleted);
            // True when the destination faces have zero or one distinct Parent. For example, two
            // faces on body A give a count of 1, while faces on A and B give 2 and make the flag
            // false.
            var hasSingleParentBody = destinationFaces.Select(t => t.Parent).Distinct().Count() < 2;
            foreach (var destinationFace in destinationFaces)
            {
                // A face-sizing control already on the destination face gives up just that face.
                // The face then ends up on the control created below instead of the old one.
                var nominalFaceControl = AnalysisMeshFaceControl.GetControl(destinationFace);
                if (nominalFaceControl != null)
                {
                    nominalFaceControl.RemoveFaces(new List<INominalFace> { destinationFace });
                }
                // With one parent and all source faces deleted, each destination face gets its own
                // control. Otherwise the face is queued by body, and the controls are made after
                // the loop, one per body.
                if (hasSingleParentBody && nonCreatingFaces)
                {
                    AnalysisMeshFaceControl.Create(destinationFace.GetParent<IPart>(), new List<INominalFace> { destinationFace }, sourceFaceControl);
                }
                else
                {
                    var parentBody = destinationFace.GetParent<INominalBody>();
                    // The first face of a body starts that body's list, and later faces are
                    // appended. A body hit by three destination faces therefore ends with one list
                    // of three.
                    if (!destinationControlVolumeFaces.ContainsKey(parentBody))
                    {
                        destinationControlVolumeFaces[parentBody] = new List<INominalFace> { destinationFace };
                    }
                    else
                    {
                        destinationControlVolumeFaces[parentBody].Add(destinationFace);
                    }
                }
            }
            // Each grouped body yields one control, created in the part above that body from
            // sourceFaceControl, holding every destination face collected for that body.
            foreach (var destinationControlVolumeFace in destinationControlVolumeFaces)
            {
                AnalysisMeshFaceControl.Create(destinationControlVolumeFace.Key.GetParent<IPart>(),
                    destinationControlVolumeFace.Value,
                    sourceFaceControl);
            }

            // The source control is replaced only when every source face is gone. The faces it
            // still names beyond the transferred ones move to a fresh control, and then the old
            // control is deleted.
            if (nonCreatingFaces)
            {
                // Definition.Faces holds monikers, so source faces are compared by Moniker, and
                // Except also drops repeated monikers. If the control named F1, F2 and F3 and F2
                // was the only source face, originalFaces is F1 and F3.
                var originalFaces = sourceFaceControl.Definition.Faces.Except(sourceFaces.Select(t => t.Moniker));
                if (originalFaces.Any())
                {
                    // Re-creates the remaining faces, found in sourceFaceControl.Faces by moniker,
                    // in the part of the first destination face. This call needs destinationFaces
                    // to hold at least one face whenever remaining faces exist.
                    AnalysisMeshFaceControl.Create(destinationFaces.First().GetParent<IPart>(),
                        sourceFaceControl.Faces.Where(face => originalFaces.Contains(face.Moniker)).ToList(),
                        sourceFaceControl);
                }
                // Deletion comes after the Create calls above, which still read
                // sourceFaceControl's faces and receive the control itself.
                sourceFaceControl.Delete();
            }
        }

        /// <summary>
        /// Find face sizing control on face or on any of its' equivalent occurences.
        /// </summary>
        /// <param name="sourceFace">Face to find sizing control.</param>
        /// <param name="destinationFaces">Destionation faces to search.</param>
        /// <returns>The control beeing affected by source Face.</returns>
        private static IAnalysisMeshFaceControl FindSizeControlOnFace(INominalFace sourceFace, ICollection<INominalFace> destinationFaces)
        {
            // A deleted face is not queried. A live face is asked for its own control directly.
            var faceControl = sourceFace.IsDeleted ? null : AnalysisMeshFaceControl.GetControl(sourceFace);
            // Fallback when the face is deleted or has no control of its own. A body can only be
            // located through at least one destination face, so the result stays null when
            // destinationFaces is empty.
            if (faceControl == null && destinationFaces.Any())
            {
                // Only the destination faces that are IEvaluation instances are used to locate the
                // body whose master part is searched.
                var parBody = AnsysMeshSettingsTransferHelper.FindValidParentBodyFromEvals(destinationFaces.OfType<IEvaluation>().ToList());
                // Scans the face-sizing controls of the part above the body's master for one whose
                // definition lists the source face's moniker. It maps that control onto parBody's
                // occurrence; the first match wins, and null means none was found.
                faceControl = Occurrence.GetMaster(parBody)
                    .GetParent<IPart>()
                    .GetChildren<IAnalysisMeshFaceControl>()
                    .Where(sample => sample.Definition.Faces.Contains(sourceFace.Moniker))
                    .Select(sample => Occurrence.GetEquivalentOccurrence(parBody, sample))
                    .FirstOrDefault();
            }
            return faceControl;
        }

        #endregion

        #region Mesh Edge Sizing

        /// <summary>
        /// Find the relative ratio (by length) between the edges in the containerSet that is contained in the edgeSet.
        /// </summary>
        /// <param name="edgeSet">Sub set of edges.</param>
        /// <param name="containerSet">Super set of edges.</param>
        /// <returns>The relative ratio.</returns>
        private static double GetEdgeRatio(ICollection<INominalEdge> edgeSet, ICollection<INominalEdge> containerSet)
        {
            // Sums the length of every edge in containerSet, and separately sums the length of
            // those that also appear in edgeSet.
            double totalEdgeLength = 0, partEdgeLength = 0;
            foreach (var edge in containerSet)
            {
                totalEdgeLength += edge.ModelerEdge.Length;
                if (edgeSet.Contains(edge))
                {
                    partEdgeLength += edge.ModelerEdge.Length;
                }
            }
            // Example: container edges of lengths 2, 3 and 5, with edgeSet holding the edge of
            // length 3, give 3 / 10 = 0.3. Edges of edgeSet that are not in containerSet add
            // nothing.
            return partEdgeLength / totalEdgeLength;
        }

        /// <summary>
        /// Provides methods to transfer edge sizing controls between edges.
        /// </summary>
        /// <param name="sourceEdgeControl">Source edge control to be transfered.</param>
        /// <param name="sourceEdges">Source edges, might not include all the edges from the control.</param>
        /// <param name="destinationEdges">The receiving edges on which the control will be transfered.</param>
        public static void TransferMeshEdgeWithSizeControl(IAnalysisMeshEdgeControl sourceEdgeControl,
            ICollection<INominalEdge> sourceEdges,
            ICollection<INominalEdge> destinationEdges)
        {
            if (sourceEdgeControl == null)
            {
                return;
            }
            var destinationControlVolumeEdges = new Dictionary<INominalBody, List<INominalEdge>>();
            // Follows the same rule as the face version: true when every source edge is deleted or
            // sourceEdges is empty.
            var nonCreatingEdges = sourceEdges.All(t => t.IsDeleted);
            // Parents are taken as INominalBody here, so edges on two bodies make the flag false.
            var hasSingleParentBody = destinationEdges.Select(t => t.GetParent<INominalBody>()).Distinct().Count() < 2;
            foreach (var destinationEdge in destinationEdges)
            {
                // Any edge-sizing control already on the destination edge releases just that edge
                // before the new control takes it.
                var nominalEdgeControl = AnalysisMeshEdgeControl.GetControl(destinationEdge);
                if (nominalEdgeControl != null)
                {
                    nominalEdgeControl.RemoveEdges(new List<INominalEdge> { destinationEdge });
                }
                if (hasSingleParentBody && nonCreatingEdges)
                {
                    // In the per-edge case, the division count is split by length. Example:
                    // EdgeDivision 20 with destination edges of lengths 2, 3 and 5 gives
                    // round(0.2*20)=4, round(0.3*20)=6 and round(0.5*20)=10. A null EdgeDivision
                    // stays null, and Math.Round rounds midpoints to even, so 2.5 becomes 2.
                    AnalysisMeshEdgeControl.Create(destinationEdge.GetParent<IPart>(), new List<INominalEdge> { destinationEdge }, sourceEdgeControl, sourceEdgeControl.EdgeDivision == null ? (int?)null : (int)Math.Round(GetEdgeRatio(new List<INominalEdge> { destinationEdge },destinationEdges) * sourceEdgeControl.EdgeDivision.Value));
                }
                else
                {
                    var parentBody = destinationEdge.GetParent<INominalBody>();
                    // Edges are gathered per parent body, exactly as faces are in the face-sizing
                    // transfer.
                    if (!destinationControlVolumeEdges.ContainsKey(parentBody))
                    {
                        destinationControlVolumeEdges[parentBody] = new List<INominalEdge> { destinationEdge };
                    }
                    else
                    {
                        destinationControlVolumeEdges[parentBody].Add(destinationEdge);
                    }
                }
            }
            // Creates one control per body, with a division share based on that body's edges among
            // all destination edges. Example: EdgeDivision 10, body A with edges of lengths 4 and
            // 1, and body B with one edge of length 5; A gets round(0.5*10)=5 and B gets 5.
            foreach (var destinationControlVolumeEdge in destinationControlVolumeEdges)
            {
                AnalysisMeshEdgeControl.Create(destinationControlVolumeEdge.Key.GetParent<IPart>(),
                    destinationControlVolumeEdge.Value,
                    sourceEdgeControl,
                    sourceEdgeControl.EdgeDivision == null ? (int?)null : (int)Math.Round(GetEdgeRatio(destinationControlVolumeEdge.Value, destinationEdges) * sourceEdgeControl.EdgeDivision.Value));
            }

            // When every source edge is deleted, the edges the control still names besides the
            // source edges go to a new control. That control gets null as its last argument, and
            // the source control is then deleted.
            if (nonCreatingEdges)
            {
                var originalEdges = sourceEdgeControl.Definition.Edges.Except(sourceEdges.Select(t => t.Moniker));
                if (originalEdges.Any())
                {
                    // The part comes from the first destination edge, so destinationEdges must not
                    // be empty whenever remaining edges exist.
                    AnalysisMeshEdgeControl.Create(destinationEdges.First().GetParent<IPart>(),
                        sourceEdgeControl.Edges.Where(edge => originalEdges.Contains(edge.Moniker)).ToList(),
                        sourceEdgeControl,
                        null);
                }
                sourceEdgeControl.Delete();
            }
        }

        /// <summary>
        /// Find edge sizing control on edge or on any of its' equivalent occurences.
        /// </summary>
        /// <param name="sourceEdge">Edge to find sizing control.</param>
        /// <param name="destinationEdges">Destionation edges to search.</param>
        /// <returns>The control beeing affected by source edge.</returns>
        private static IAnalysisMeshEdgeControl FindSizeControlOnEdge(INominalEdge sourceEdge, ICollection<INominalEdge> destinationEdges)
        {
            // Works like the face-sizing search, but over edge-sizing controls whose definition
            // lists the edge's moniker.
            var edgeControl = sourceEdge.IsDeleted ? null : AnalysisMeshEdgeControl.GetControl(sourceEdge);
            if (edgeControl == null && destinationEdges.Any())
            {
                var parBody = AnsysMeshSettingsTransferHelper.FindValidParentBodyFromEvals(destinationEdges.OfType<IEvaluation>().ToList());
                edgeControl = Occurrence.GetMaster(parBody)
                    .GetParent<IPart>()
                    .GetChildren<IAnalysisMeshEdgeControl>()
                    .Where(sample => sample.Definition.Edges.Contains(sourceEdge.Moniker))
                    .Select(sample => Occurrence.GetEquivalentOccurrence(parBody, sample))
                    .FirstOrDefault();
            }
            return edgeControl;
        }
        #endregion

        #region Mesh Face Style
        /// <summary>
        /// Provides methods to transfer face style controls between faces.
        /// </summary>
        /// <param name="sourceFaceControl">Source face control to be transfered.</param>
        /// <param name="faceMap">Map from source faces to resulted faces, some times multiple.</param>
        /// <param name="edgeMap">Map from source edges to edges, some times multiple.</param>
        public static void TransferMeshFaceStyle(IAnalysisMeshFaceStyleControl sourceFaceControl,
            IDictionary<INominalFace, HashSet<INominalFace>> faceMap,
            IDictionary<INominalEdge, HashSet<INominalEdge>> edgeMap)
        {
            if (sourceFaceControl == null)
            {
                return;
            }
            // For each parent body, pairs two things: the set of destination faces that will
            // receive a new style control, and a map from the source control's vertices to the
            // vertices that take their place on that body.
            var destinationControlVolumeFaces = new Dictionary<INominalBody, KeyValuePair<HashSet<INominalFace>, Dictionary<IEvaluation, IEvaluation>>>();
            // Counts distinct parents over every destination face in faceMap, flattened across all
            // source faces.
            var hasSingleParentBody = faceMap.SelectMany(t => t.Value).Select(t => t.Parent).Distinct().Count() < 2;
            foreach (var oldFaceAndTargets in faceMap)
            {
                var sourceFace = oldFaceAndTargets.Key;
                foreach (var destinationFace in oldFaceAndTargets.Value)
                {
                    // A style control already on the destination face releases it before the new
                    // control takes it.
                    var control = AnalysisMeshFaceStyleControl.GetControl(destinationFace);
                    if (control != null)
                    {
                        control.RemoveFaces(new List<INominalFace> { destinationFace });
                    }
                    // Per-face branch. A corner, end or side vertex of the source control maps to
                    // itself when it is an end point of one of the destination face's edges; any
                    // other vertex is left out.
                    if (hasSingleParentBody && sourceFace.IsDeleted) // sourceFace being deleted, but destionation's parent being undeleted should still be valid
                    {
                        var definitionPoints = new Dictionary<IEvaluation, IEvaluation>();
                        // Corner, end and side vertices are handled alike and in that order. A
                        // vertex that appears in two lists writes the same key twice with the same
                        // value.
                        foreach (var point in sourceFaceControl.CornerVertices.Concat(sourceFaceControl.EndVertices).Concat(sourceFaceControl.SideVertices))
                        {
                            if (destinationFace.Edges.Any(t => t.GetEndPoints().Contains(point)))
                            {
                                definitionPoints[point] = point;
                            }
                        }
                        AnalysisMeshFaceStyleControl.Create(destinationFace.GetParent<IPart>(), new List<INominalFace> { destinationFace }, sourceFaceControl, definitionPoints);
                    }
                    else
                    {
                        var parentBody = destinationFace.GetParent<INominalBody>();
                        if (!destinationControlVolumeFaces.ContainsKey(parentBody))
                        {
                            destinationControlVolumeFaces[parentBody] =
                                new KeyValuePair<HashSet<INominalFace>, Dictionary<IEvaluation, IEvaluation>>(
                                    new HashSet<INominalFace> { destinationFace }, new Dictionary<IEvaluation, IEvaluation>());
                        }
                        else
                        {
                            // The faces are kept in a HashSet, so a face reached from two source
                            // faces is held once.
                            destinationControlVolumeFaces[parentBody].Key.Add(destinationFace);
                        }

                        // Each face of a body recomputes that body's vertex map. A later face
                        // overwrites what an earlier face wrote for the same vertex, so the last
                        // face processed for the body decides each entry.
                        foreach (var point in sourceFaceControl.CornerVertices.Concat(sourceFaceControl.EndVertices).Concat(sourceFaceControl.SideVertices))
                        {
                            IEnumerable<INominalEdge> matchingEdges;
                            // When the source face still exists, the first edgeMap entry whose
                            // original edge ends at the vertex is used. Its result edges are
                            // joined with that original edge itself.
                            if (!sourceFace.IsDeleted)
                            {
                                matchingEdges = edgeMap.Where(edgePair => edgePair.Key.GetEndPoints().Contains(point)).Select(edgePair =>
                                {
                                    var edges = edgePair.Value;
                                    return edges.Concat(new HashSet<INominalEdge> { edgePair.Key });
                                }).FirstOrDefault();
                            }
                            else
                            {
                                // When the source face is deleted, the first result-edge set is
                                // chosen that holds an edge with an end point whose adjacent edges
                                // all lie among the vertex's adjacent edges. The whole set
                                // containing that edge is returned.
                                matchingEdges = edgeMap.Values
                                    .SelectMany(edges => edges, (edges, edge) => new { edges, edge })
                                    .Where(e => e.edge.GetEndPoints().Any(t => !t.AdjacentEdges.Except(point.AdjacentEdges).Any()))
                                    .Select(e => e.edges)
                                    .FirstOrDefault();
                            }
                            // With no matching edges, the vertex is kept as itself only if some
                            // edge of the body ends at it; otherwise it stays out of the map.
                            if (matchingEdges == null)
                            {
                                if (parentBody.Edges.Any(t => t.GetEndPoints().Contains(point)))
                                {
                                    destinationControlVolumeFaces[parentBody].Value[point] = point;
                                }
                            }
                            else
                            {
                                // With matching edges, picks an end point that touches
                                // destinationFace. If any matching edge's first end point has
                                // adjacent edges all within the vertex's adjacent edges, that end
                                // point must equal its edge's StartPoint; otherwise it must equal
                                // its EndPoint. When none qualifies, FirstOrDefault stores null.
                                destinationControlVolumeFaces[parentBody].Value[point] = matchingEdges.Any(t => !t.GetEndPoints().First().AdjacentEdges.Except(point.AdjacentEdges).Any())
                                    ? matchingEdges.SelectMany(edge => edge.GetEndPoints(), (edge, vertex) => new { edge, vertex })
                                        .Where(e => e.vertex.AdjacentFaces.Contains(destinationFace) && e.edge.ModelerEdge.StartPoint.Equals(e.vertex.Point)).Select(e => e.vertex).FirstOrDefault()
                                    : matchingEdges.SelectMany(edge => edge.GetEndPoints(), (edge, vertex) => new { edge, vertex })
                                        .Where(e => e.vertex.AdjacentFaces.Contains(destinationFace) && e.edge.ModelerEdge.EndPoint.Equals(e.vertex.Point)).Select(e => e.vertex).FirstOrDefault();
                            }
                        }
                    }
                }
            }
            // Creates one style control per body, in that body's part, with the faces and vertex
            // map gathered for it.
            foreach (var destinationControlVolumeFace in destinationControlVolumeFaces)
            {
                AnalysisMeshFaceStyleControl.Create(destinationControlVolumeFace.Key.GetParent<IPart>(),
                    destinationControlVolumeFace.Value.Key,
                    sourceFaceControl,
                    destinationControlVolumeFace.Value.Value);
            }

            // The rebuild runs when every faceMap key is deleted; an empty faceMap also passes
            // this test.
            if (faceMap.All(t => t.Key.IsDeleted))
            {
                var originalFaces = sourceFaceControl.Definition.Faces.Except(faceMap.Keys.Select(t => t.Moniker));
                if (originalFaces.Any())
                {
                    // Here the part comes from the first remaining face of the control itself
                    // rather than from a destination face, and the vertex map is empty.
                    AnalysisMeshFaceStyleControl.Create(sourceFaceControl.Faces.First(t => originalFaces.Contains(t.Moniker)).GetParent<IPart>(),
                        sourceFaceControl.Faces.Where(face => originalFaces.Contains(face.Moniker)).ToList(),
                        sourceFaceControl, new Dictionary<IEvaluation, IEvaluation>());
                }
                sourceFaceControl.Delete();
            }
        }

        /// <summary>
        /// Find face styling control on face or on any of its' equivalent occurences.
        /// </summary>
        /// <param name="sourceFace">Face to find sizing control.</param>
        /// <param name="destinationFaces">Destionation faces to search.</param>
        /// <returns>The control beeing affected by source Face.</returns>
        private static IAnalysisMeshFaceStyleControl FindStyleControlOnFace(INominalFace sourceFace, ICollection<INominalFace> destinationFaces)
        {
            // Works like the face-sizing search, but over face-style controls.
            var faceControl = sourceFace.IsDeleted ? null : AnalysisMeshFaceStyleControl.GetControl(sourceFace);
            if (faceControl == null && destinationFaces.Any())
            {
                var parBody = AnsysMeshSettingsTransferHelper.FindValidParentBodyFromEvals(destinationFaces.OfType<IEvaluation>().ToList());
                faceControl = Occurrence.GetMaster(parBody)
                    .GetParent<IPart>()
                    .GetChildren<IAnalysisMeshFaceStyleControl>()
                    .Where(sample => sample.Definition.Faces.Contains(sourceFace.Moniker))
                    .Select(sample => Occurrence.GetEquivalentOccurrence(parBody, sample))
                    .FirstOrDefault();
            }
            return faceControl;
        }
        #endregion

        #region Mesh Face Match
        /// <summary>
        /// Get the face in mesh style control. The relation including deeply nested relation.
        /// </summary>
        /// <param name="facesMap">Origin faces and the corresponding resulted faces in map.</param>
        /// <param name="faces">Origin faces.</param>
        /// <returns>The corresponding resulted faces on destination body.</returns>
        private static ICollection<INominalFace> GetDestinationFacesFromMap(IDictionary<INominalFace, HashSet<INominalFace>> facesMap, ICollection<INominalFace> faces)
        {
            // Looks each face up once in facesMap and appends all of its mapped faces. Faces
            // without an entry add nothing, mapped faces are not looked up again, and duplicates
            // are kept. Example: with A→{A1,A2} and B→{A2}, the faces A, B and C give A1, A2 and
            // A2.
            var destFaceList = new List<INominalFace>();
            foreach (var face in faces)
            {
                if (facesMap.ContainsKey(face))
                {
                    var boundFaces = facesMap[face];
                    destFaceList.AddRange(boundFaces);
                }
            }

            return destFaceList;
        }

        /// <summary>
        /// Provides methods to transfer match controls between faces.
        /// </summary>
        /// <param name="sourceFaceControl">Source face control to be transfered.</param>
        /// <param name="sourceFaces">Source faces, might not include all the faces from the control.</param>
        /// <param name="destinationFaces">The receiving faces on which control will be transfered.</param>
        /// <param name="faceMap">Map from source faces to resulted faces, some times multiple.</param>
        public static void TransferMatchControl(IAnalysisMeshMatchControl sourceFaceControl,
            ICollection<INominalFace> sourceFaces,
            ICollection<INominalFace> destinationFaces,
            IDictionary<INominalFace, HashSet<INominalFace>> faceMap)
        {
            if (sourceFaceControl == null)
            {
                return;
            }
            var destinationControlVolumeFaces = new Dictionary<INominalBody, List<INominalFace>>();
            var nonCreatingFaces = sourceFaces.All(t => t.IsDeleted);
            var hasSingleParentBody = destinationFaces.Select(t => t.Parent).Distinct().Count() < 2;
            // The control's low faces are mapped through faceMap, and the result is passed as
            // highFaces to every control created for destination faces.
            var lowFaces = sourceFaceControl.LowFaces;
            var highFaces = GetDestinationFacesFromMap(faceMap, lowFaces);
            // The axis and vertex collections are read once and shared by every control created in
            // this method.
            var axisCollection = sourceFaceControl.AxisCollection;
            var vertexCollection = sourceFaceControl.VertexCollection;
            foreach (var destinationFace in destinationFaces)
            {
                // A match control already on the destination face releases it first.
                var nominalFaceControl = AnalysisMeshMatchControl.GetControl(destinationFace);
                if (nominalFaceControl != null)
                {
                    nominalFaceControl.RemoveFaces(new List<INominalFace> { destinationFace });
                }
                if (hasSingleParentBody && nonCreatingFaces)
                {
                    var control = AnalysisMeshMatchControl.Create(destinationFace.GetParent<IPart>(), new List<INominalFace> { destinationFace }, highFaces, axisCollection, vertexCollection, null);
                    // Right after creation, each new control copies RotationAngle, Transformation
                    // and DefaultTolerance from the source control; the same three assignments
                    // follow every Create in this method.
                    control.RotationAngle = sourceFaceControl.RotationAngle;
                    control.Transformation = sourceFaceControl.Transformation;
                    control.DefaultTolerance = sourceFaceControl.DefaultTolerance;
                }
                else
                {
                    var parentBody = destinationFace.GetParent<INominalBody>();
                    if (!destinationControlVolumeFaces.ContainsKey(parentBody))
                    {
                        destinationControlVolumeFaces[parentBody] = new List<INominalFace> { destinationFace };
                    }
                    else
                    {
                        destinationControlVolumeFaces[parentBody].Add(destinationFace);
                    }
                }
            }
            // Creates one match control per body, holding all of that body's destination faces.
            foreach (var destinationControlVolumeFace in destinationControlVolumeFaces)
            {
                var control = AnalysisMeshMatchControl.Create(destinationControlVolumeFace.Key.GetParent<IPart>(),
                    destinationControlVolumeFace.Value,
                    highFaces,
                    axisCollection,
                    vertexCollection,
                    null);
                control.RotationAngle = sourceFaceControl.RotationAngle;
                control.Transformation = sourceFaceControl.Transformation;
                control.DefaultTolerance = sourceFaceControl.DefaultTolerance;
            }

            if (nonCreatingFaces)
            {
                var originalFaces = sourceFaceControl.Definition.Faces.Except(sourceFaces.Select(t => t.Moniker));
                if (originalFaces.Any())
                {
                    // The control re-created for the untouched faces receives the original
                    // lowFaces instead of their mapped results.
                    var control = AnalysisMeshMatchControl.Create(destinationFaces.First().GetParent<IPart>(),
                        sourceFaceControl.Faces.Where(face => originalFaces.Contains(face.Moniker)).ToList(),
                        lowFaces,
                        axisCollection,
                        vertexCollection,
                        null);
                    control.RotationAngle = sourceFaceControl.RotationAngle;
                    control.Transformation = sourceFaceControl.Transformation;
                    control.DefaultTolerance = sourceFaceControl.DefaultTolerance;
                }
                sourceFaceControl.Delete();
            }
        }

        /// <summary>
        /// Find face matching control on face or on any of its' equivalent occurences.
        /// </summary>
        /// <param name="sourceFace">Face to find sizing control.</param>
        /// <param name="destinationFaces">Destionation faces to search.</param>
        /// <returns>The control beeing affected by source Face.</returns>
        private static IAnalysisMeshMatchControl FindMatchControlOnFace(INominalFace sourceFace, ICollection<INominalFace> destinationFaces)
        {
            // Works like the face-sizing search, but over match controls.
            var faceControl = sourceFace.IsDeleted ? null : AnalysisMeshMatchControl.GetControl(sourceFace);
            if (faceControl == null && destinationFaces.Any())
            {
                var parBody = AnsysMeshSettingsTransferHelper.FindValidParentBodyFromEvals(destinationFaces.OfType<IEvaluation>().ToList());
                faceControl = Occurrence.GetMaster(parBody)
                    .GetParent<IPart>()
                    .GetChildren<IAnalysisMeshMatchControl>()
                    .Where(sample => sample.Definition.Faces.Contains(sourceFace.Moniker))
                    .Select(sample => Occurrence.GetEquivalentOccurrence(parBody, sample))
                    .FirstOrDefault();
            }
            return faceControl;
        }
        #endregion

        #region Mesh BoundaryLayers Control
        /// <summary>
        /// Find boundary layers control on face or on any of its' equivalent occurences.
        /// </summary>
        /// <param name="sourceFace">Face to find control on.</param>
        /// <param name="destinationFaces">Destionation faces to search.</param>
        /// <returns>The control beeing affected by source Face.</returns>
        private static IAnalysisMeshBoundaryLayersControl FindBoundaryLayersControlOnFace(INominalFace sourceFace, ICollection<INominalFace> destinationFaces)
        {
            // Works like the face-sizing search, but over boundary-layers controls that list the
            // face.
            var faceControl = sourceFace.IsDeleted ? null : AnalysisMeshBoundaryLayersControl.GetControl(sourceFace);
            if (faceControl == null && destinationFaces.Any())
            {
                var parBody = AnsysMeshSettingsTransferHelper.FindValidParentBodyFromEvals(destinationFaces.OfType<IEvaluation>().ToList());
                faceControl = Occurrence.GetMaster(parBody)
                    .GetParent<IPart>()
                    .GetChildren<IAnalysisMeshBoundaryLayersControl>()
                    .Where(sample => sample.Definition.Faces.Contains(sourceFace.Moniker))
                    .Select(sample => Occurrence.GetEquivalentOccurrence(parBody, sample))
                    .FirstOrDefault();
            }
            return faceControl;
        }

        /// <summary>
        /// Find boundary layers control on edge or on any of its' equivalent occurences.
        /// </summary>
        /// <param name="sourceEdge">Edge to find control on.</param>
        /// <param name="destinationEdges">Destionation edges to search.</param>
        /// <returns>The control beeing affected by source edge.</returns>
        private static IAnalysisMeshBoundaryLayersControl FindBoundaryLayersControlOnEdge(INominalEdge sourceEdge, ICollection<INominalEdge> destinationEdges)
        {
            // Works like the edge-sizing search, but over boundary-layers controls that list the
            // edge.
            var edgeControl = sourceEdge.IsDeleted ? null : AnalysisMeshBoundaryLayersControl.GetControl(sourceEdge);
            if (edgeControl == null && destinationEdges.Any())
            {
                var parBody = AnsysMeshSettingsTransferHelper.FindValidParentBodyFromEvals(destinationEdges.OfType<IEvaluation>().ToList());
                edgeControl = Occurrence.GetMaster(parBody)
                    .GetParent<IPart>()
                    .GetChildren<IAnalysisMeshBoundaryLayersControl>()
                    .Where(sample => sample.Definition.Edges.Contains(sourceEdge.Moniker))
                    .Select(sample => Occurrence.GetEquivalentOccurrence(parBody, sample))
                    .FirstOrDefault();
            }
            return edgeControl;
        }

        /// <summary>
        /// Main tranfer method for mesh boundary layers control.
        /// </summary>
        /// <param name="faceToSurvivorFaces">Map from source faces to surviving faces, some times multiple.</param>
        /// <param name="edgeToSurvivorEdges">Map from source edges to edges, some times multiple.</param>
        /// <param name="controlsToEvalsMap">Mapping from each control to its' evaluated faces or edges.</param>
        public static void TransferMeshBoundaryLayersControl(IDictionary<INominalFace, HashSet<INominalFace>> faceToSurvivorFaces,
                                                             IDictionary<INominalEdge, HashSet<INominalEdge>> edgeToSurvivorEdges,
                                                             IDictionary<IAnalysisMeshBoundaryLayersControl, HashSet<IEvaluation>> controlsToEvalsMap)
        {
            // A null map ends the call before any control is touched.
            if (faceToSurvivorFaces == null || edgeToSurvivorEdges == null || controlsToEvalsMap == null)
            {
                return;
            }
            // Each entry pairs a boundary-layers control with the destination faces and edges that
            // TransferMeshControls gathered for it.
            foreach (var controlToFaceOrEdgeInEachBody in controlsToEvalsMap)
            {
                var control = controlToFaceOrEdgeInEachBody.Key;
                var facesOrEdgesInEachBody = controlToFaceOrEdgeInEachBody.Value;
                // The key pairs a body with whether the group holds faces (true) or edges (false),
                // so one body can have both a face group and an edge group. Tuple compares its
                // items, so equal pairs share a group. A face group gets a null vertex map and an
                // edge group an empty one, and that null later tells the two apart.
                var parentBodyToDestFacesOrEdges = new Dictionary<Tuple<INominalBody, bool>,
                                                                  KeyValuePair<ICollection<IEvaluation>,
                                                                               IDictionary<IEvaluation, IEvaluation>>>();

                // Distinct bodies are counted over all of this control's destination faces and
                // edges together.
                var hasSingleParentBody = facesOrEdgesInEachBody.Select(t => t.GetParent<INominalBody>()).Distinct().Count() < 2;
                foreach (var destinationFaceOrEdge in facesOrEdgesInEachBody)
                {
                    // Any boundary-layers control on the destination releases it through
                    // RemoveFaces or RemoveEdges, according to its type.
                    var nominalFaceControl = AnalysisMeshBoundaryLayersControl.GetControl(destinationFaceOrEdge);
                    if (nominalFaceControl != null)
                    {
                        if (destinationFaceOrEdge is INominalFace)
                        {
                            nominalFaceControl.RemoveFaces(new List<INominalFace> { destinationFaceOrEdge as INominalFace });
                        }
                        else if (destinationFaceOrEdge is INominalEdge)
                        {
                            nominalFaceControl.RemoveEdges(new List<INominalEdge> { destinationFaceOrEdge as INominalEdge });
                        }
                    }
                    var parentBody = destinationFaceOrEdge.GetParent<INominalBody>();
                    
                    // New controls are gathered only when the control has no faces at all or the
                    // destination lies on a sheet body. Other destinations are released above but
                    // not regrouped here.
                    if (!control.Faces.Any() || parentBody.Type == DesignBodyType.Sheet)
                    {
                        // entire BL was attached to face or edge and creates all controls
                        // OR sheet body controls.
                        var parentBodyAndKind = Tuple.Create(parentBody, destinationFaceOrEdge is INominalFace);
                        if (!parentBodyToDestFacesOrEdges.ContainsKey(parentBodyAndKind))
                        {
                            parentBodyToDestFacesOrEdges[parentBodyAndKind] = destinationFaceOrEdge is INominalFace ?
                                new KeyValuePair<ICollection<IEvaluation>, IDictionary<IEvaluation, IEvaluation>>(
                                new List<IEvaluation>(), null) :
                                new KeyValuePair<ICollection<IEvaluation>, IDictionary<IEvaluation, IEvaluation>>(
                                new List<IEvaluation>(), new Dictionary<IEvaluation, IEvaluation>());
                        }
                        parentBodyToDestFacesOrEdges[parentBodyAndKind].Key.Add(destinationFaceOrEdge);
                    }
                }
                foreach (var parentBodyToFaceOrEdge in parentBodyToDestFacesOrEdges)
                {
                    // A null vertex map marks a face group.
                    if (parentBodyToFaceOrEdge.Value.Value == null)
                    {
                        // The deleted-key test covers the whole faceToSurvivorFaces map, not just
                        // this control's faces. When it holds and there is one body, each face
                        // gets its own control; otherwise the group gets one control.
                        if (hasSingleParentBody && faceToSurvivorFaces.Keys.All(t => t.IsDeleted))
                        {
                            foreach (var destinationFace in parentBodyToFaceOrEdge.Value.Key.Cast<INominalFace>())
                            {
                                AnalysisMeshBoundaryLayersControl.Create(destinationFace.GetParent<IPart>(),
                                    new List<INominalFace> { destinationFace },
                                    control,
                                    new Dictionary<IEvaluation, HashSet<IEvaluation>>());
                            }
                        }
                        else
                        {
                            AnalysisMeshBoundaryLayersControl.Create(parentBodyToFaceOrEdge.Key.Item1.GetParent<IPart>(),
                                parentBodyToFaceOrEdge.Value.Key.Cast<INominalFace>().ToList(),
                                control,
                                new Dictionary<IEvaluation, HashSet<IEvaluation>>()); 
                        }
                    }
                    else
                    {
                        // For edge groups with a non-empty face map, each direction target may be
                        // replaced by a surviving face.
                        if (faceToSurvivorFaces.Any())
                        {
                            var edgeList = parentBodyToFaceOrEdge.Value.Key.Cast<INominalEdge>().ToList();
                            foreach (var target in control.Definition.DirectionTargets)
                            {
                                // Targets are matched to old faces by comparing the moniker's
                                // ToString with the target's ToString.
                                var faceTarget = faceToSurvivorFaces.Keys.FirstOrDefault(t => t.Moniker.ToString().Equals(target.ToString()));
                                // The old face maps to the first survivor that shares an edge with
                                // the group, and a target without such a survivor is left out.
                                // Example: if target face T survives as T1 and T2, and only T2 has
                                // an edge in edgeList, T maps to T2.
                                if (faceTarget != null && faceToSurvivorFaces[faceTarget] != null && faceToSurvivorFaces[faceTarget].Any(t => t.Edges.Intersect(edgeList).Any()))
                                {
                                    parentBodyToFaceOrEdge.Value.Value[faceTarget] = faceToSurvivorFaces[faceTarget].First(t => t.Edges.Intersect(edgeList).Any());
                                }
                            }
                            // Creates one control for every edge of the group, using the filled
                            // direction map.
                            AnalysisMeshBoundaryLayersControl.Create(parentBodyToFaceOrEdge.Key.Item1.GetParent<IPart>(),
                            edgeList,
                            control,
                            parentBodyToFaceOrEdge.Value.Value);
                        }
                        else
                        {
                            // With no face mapping, each edge gets its own control, and every
                            // DirectionTarget maps to itself.
                            foreach (var edge in parentBodyToFaceOrEdge.Value.Key.Cast<INominalEdge>())
                            {
                                AnalysisMeshBoundaryLayersControl.Create(parentBodyToFaceOrEdge.Key.Item1.GetParent<IPart>(),
                                    new List<INominalEdge> { edge },
                                    control, 
                                    control.DirectionTargets.ToDictionary(x => x, x => x));
                            }
                        }
                    }
                }
                // The rebuild runs only when every face key and every edge key is deleted; empty
                // maps count as all deleted.
                if (faceToSurvivorFaces.All(t => t.Key.IsDeleted))
                {
                    if (edgeToSurvivorEdges.All(t => t.Key.IsDeleted))
                    {
                        // Face and edge monikers named by the control but absent from the map keys
                        // are the ones kept.
                        var originalFaces = control.Definition.Faces.Except(faceToSurvivorFaces.Keys.Select(t => t.Moniker));
                        var originalEdges = control.Definition.Edges.Except(edgeToSurvivorEdges.Keys.Select(t => t.Moniker));
                        if (originalFaces.Any())
                        {
                            // Remaining faces are re-created in the part of the first of them,
                            // with an empty dictionary.
                            AnalysisMeshBoundaryLayersControl.Create(control.
                                Faces.First(t => originalFaces.Contains(t.Moniker)).GetParent<IPart>(),
                                control.Faces.Where(face => originalFaces.Contains(face.Moniker)).ToList(),
                                control, new Dictionary<IEvaluation, HashSet<IEvaluation>>());
                        }

                        if (originalEdges.Any())
                        {
                            // Remaining edges are re-created in the part of the first of them,
                            // with each direction target mapped to itself.
                            AnalysisMeshBoundaryLayersControl.Create(control.
                                Edges.First(t => originalEdges.Contains(t.Moniker)).GetParent<IPart>(),
                                control.Edges.Where(edge => originalEdges.Contains(edge.Moniker)).ToList(),
                                control,
                                control.DirectionTargets.ToDictionary(x => x, x => x));
                        }
                        // Deletion follows the re-creation, which still reads the control's faces,
                        // edges and targets.
                        control.Delete();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Entry method.
        /// TransferMeshControls will transfer mesh controls from original face or edge to a given map of new face or edge.
        /// </summary>
        /// <param name="faceToDestMap">Mapping from original face to a set of new faces.</param>
        /// <param name="edgeToDestMap">Mapping from original edge to a set of new edges.</param>
        public static void TransferMeshControls(IDictionary<INominalFace, HashSet<INominalFace>> faceToDestMap, IDictionary<INominalEdge, HashSet<INominalEdge>> edgeToDestMap)
        {
            //Organize face to dest mapping into mapping of found control to mapping of Face to Dest
            IDictionary<IAnalysisMeshFaceControl, KeyValuePair<HashSet<INominalFace>, HashSet<INominalFace>>> faceControlToDestMap
                = new Dictionary<IAnalysisMeshFaceControl, KeyValuePair<HashSet<INominalFace>, HashSet<INominalFace>>>();

            // Style controls keep the per-old-face mapping instead of flat sets, because
            // TransferMeshFaceStyle checks each old face's deletion and edges.
            IDictionary<IAnalysisMeshFaceStyleControl, IDictionary<INominalFace, HashSet<INominalFace>>> faceStyleControlToDestMap
                = new Dictionary<IAnalysisMeshFaceStyleControl, IDictionary<INominalFace, HashSet<INominalFace>>>();

            IDictionary<IAnalysisMeshEdgeControl, KeyValuePair<HashSet<INominalEdge>, HashSet<INominalEdge>>> edgeControlToDestMap
                = new Dictionary<IAnalysisMeshEdgeControl, KeyValuePair<HashSet<INominalEdge>, HashSet<INominalEdge>>>();

            // Boundary-layers controls keep only their destination faces and edges, in one set of
            // evaluations filled by both the face and edge passes.
            IDictionary<IAnalysisMeshBoundaryLayersControl, HashSet<IEvaluation>> controlToEvalsMap
                = new Dictionary<IAnalysisMeshBoundaryLayersControl, HashSet<IEvaluation>>();

            IDictionary<IAnalysisMeshMatchControl, KeyValuePair<HashSet<INominalFace>, HashSet<INominalFace>>> matchControlToDestMap
                = new Dictionary<IAnalysisMeshMatchControl, KeyValuePair<HashSet<INominalFace>, HashSet<INominalFace>>>();

            foreach (var oldFaceMap in faceToDestMap)
            {
                var oldFace = oldFaceMap.Key;
                var destFaces = oldFaceMap.Value;

                // Each old face goes to at most one control kind, tried in this order: sizing,
                // style, boundary layers, match. A face carrying both a sizing and a match control
                // is therefore transferred only through its sizing control.
                var faceControl = FindSizeControlOnFace(oldFace, destFaces);
                if (faceControl != null)
                {
                    if (!faceControlToDestMap.ContainsKey(faceControl))
                    {
                        faceControlToDestMap[faceControl] =
                            new KeyValuePair<HashSet<INominalFace>, HashSet<INominalFace>>(new HashSet<INominalFace>(),
                                new HashSet<INominalFace>());
                    }
                    faceControlToDestMap[faceControl].Key.Add(oldFace);
                    // The key collects old faces and the value their destinations. Both are sets,
                    // so a destination shared by two old faces is held once.
                    faceControlToDestMap[faceControl].Value.AddRange(destFaces);
                }
                else
                {
                    var faceStyleControl = FindStyleControlOnFace(oldFace, destFaces);
                    if (faceStyleControl != null)
                    {
                        if (!faceStyleControlToDestMap.ContainsKey(faceStyleControl))
                        {
                            faceStyleControlToDestMap[faceStyleControl] =
                                new Dictionary<INominalFace, HashSet<INominalFace>>();
                        }
                        // oldFace is a key of faceToDestMap, so it enters a given style map at
                        // most once, and Add never meets a duplicate key.
                        faceStyleControlToDestMap[faceStyleControl].Add(oldFace, destFaces);
                    }
                    else
                    {
                        var boundaryLayersControl = FindBoundaryLayersControlOnFace(oldFace, destFaces);
                        if (boundaryLayersControl != null)
                        {
                            if (!controlToEvalsMap.ContainsKey(boundaryLayersControl))
                            {
                                controlToEvalsMap.Add(boundaryLayersControl, new HashSet<IEvaluation>(destFaces));
                            }
                            else
                            {
                                controlToEvalsMap[boundaryLayersControl].AddUnique(destFaces);
                            }
                        }
                        else
                        {
                            var matchControl = FindMatchControlOnFace(oldFace, destFaces);
                            if (matchControl != null)
                            {
                                if (!matchControlToDestMap.ContainsKey(matchControl))
                                {
                                    matchControlToDestMap[matchControl] =
                                        new KeyValuePair<HashSet<INominalFace>, HashSet<INominalFace>>(
                                            new HashSet<INominalFace>(), new HashSet<INominalFace>());
                                }
                                matchControlToDestMap[matchControl].Key.Add(oldFace);
                                matchControlToDestMap[matchControl].Value.AddRange(destFaces);
                            }                            
                        }
                    }
                }
            }

            // Edges are tried only for sizing and then for boundary layers. A boundary-layers
            // control found here may be one already found through faces, in which case its set
            // merges both.
            foreach (var edgeMap in edgeToDestMap)
            {
                var oldEdge = edgeMap.Key;
                var destEdges = edgeMap.Value;
                var edgeControl = FindSizeControlOnEdge(oldEdge, destEdges);
                if (edgeControl != null)
                {
                    if (!edgeControlToDestMap.ContainsKey(edgeControl))
                    {
                        edgeControlToDestMap[edgeControl] =
                            new KeyValuePair<HashSet<INominalEdge>, HashSet<INominalEdge>>(new HashSet<INominalEdge>(),
                                new HashSet<INominalEdge>());
                    }
                    edgeControlToDestMap[edgeControl].Key.Add(oldEdge);
                    edgeControlToDestMap[edgeControl].Value.AddRange(destEdges);
                }
                else
                {
                    var boundaryLayersControl = FindBoundaryLayersControlOnEdge(oldEdge, destEdges);
                    if (boundaryLayersControl != null)
                    {
                        if (!controlToEvalsMap.ContainsKey(boundaryLayersControl))
                        {
                            controlToEvalsMap.Add(boundaryLayersControl, new HashSet<IEvaluation>(destEdges));
                        }
                        else
                        {
                            controlToEvalsMap[boundaryLayersControl].AddUnique(destEdges);
                        }
                    }
                }
            }

            // Transfers run only after all grouping is done, in this order: face sizing, face
            // style, edge sizing, boundary layers, match. Each control is thus transferred once
            // with all of its faces.
            foreach (var faceControlMap in faceControlToDestMap)
            {
                TransferMeshFaceWithSizeControl(faceControlMap.Key, faceControlMap.Value.Key, faceControlMap.Value.Value);
            }

            foreach (var faceStyleControlMap in faceStyleControlToDestMap)
            {
                // Each style transfer receives the full edgeToDestMap to resolve its vertices.
                TransferMeshFaceStyle(faceStyleControlMap.Key, faceStyleControlMap.Value, edgeToDestMap);
            }
            
            foreach (var edgeControlMap in edgeControlToDestMap)
            {
                TransferMeshEdgeWithSizeControl(edgeControlMap.Key, edgeControlMap.Value.Key, edgeControlMap.Value.Value);
            }

            // Called once with the full maps; it loops over controlToEvalsMap itself.
            TransferMeshBoundaryLayersControl(faceToDestMap, edgeToDestMap, controlToEvalsMap);

            foreach (var matchControlMap in matchControlToDestMap)
            {
                // The full faceToDestMap lets each match transfer map the control's low faces to
                // their results.
                TransferMatchControl(matchControlMap.Key, matchControlMap.Value.Key, matchControlMap.Value.Value, faceToDestMap);
            }
        }
    }
}
