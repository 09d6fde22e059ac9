namespace LorlaLin
{
    using System.Collections.Generic;

    using AnsysInterfaces.MeshModeler;

    using OblaLio.AnsysModelingInterfaces.ComponentReferences;
    using OblaLio.Collections;

    /// <summary>
    /// THe boundary layers control collection.
    /// </summary>
    public class MapBoundaryLayersControlCollection : IBoundaryLayersControlCollection
    {
        #region Fields

        /// <summary>
        /// The _boundaryfaces.
        /// </summary>
        private System.Collections.ObjectModel.Collection<IAnsysTopologyReference> _boundaryfaces =
            new System.Collections.ObjectModel.Collection<IAnsysTopologyReference>();

        /// <summary>
        /// The _modifiedbodies.
        /// </summary>
        private System.Collections.ObjectModel.Collection<IAnsysTopologyReference> _modifiedBodies =
            new System.Collections.ObjectModel.Collection<IAnsysTopologyReference>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MapBoundaryLayersControlCollection"/> class. 
        /// The boundary layers control collection.   
        /// </summary>
        public MapBoundaryLayersControlCollection()
        {
            // The fields already start empty, so this only makes a new instance match the state
            // that Clear leaves.
            this.Clear();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets InflationBoundaries.
        /// </summary>
        public System.Collections.Generic.ICollection<IAnsysTopologyReference> InflationBoundaries
        {
            get
            {
                // This is the live backing collection, not a copy. Items that callers add through
                // it skip AddInflationBoundaries and its AddUnique call, and callers see later
                // changes.
                return this._boundaryfaces;
            }
        }

        /// <summary>
        /// Gets InflationTargets.
        /// </summary>
        public System.Collections.Generic.ICollection<IAnsysTopologyReference> InflationTargets
        {
            get
            {
                return this._modifiedBodies;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The add inflation boundaries.
        /// </summary>
        /// <param name="boundaryFaces"> The boundary faces. </param>
        public void AddInflationBoundaries(System.Collections.Generic.ICollection<IAnsysTopologyReference> boundaryFaces)
        {
            // New faces go through CollectionHelper.AddUnique rather than straight into the
            // collection. A null or empty argument is passed to the helper unchecked.
            CollectionHelper.AddUnique(this._boundaryfaces, boundaryFaces);
        }

        /// <summary>
        /// The add inflation targets.
        /// </summary>
        /// <param name="modifiedBodies"> The modified bodies. </param>
        public void AddInflationTargets(System.Collections.Generic.ICollection<IAnsysTopologyReference> modifiedBodies)
        {
            CollectionHelper.AddUnique(this._modifiedBodies, modifiedBodies);
        }

        /// <summary>
        /// The clear.
        /// </summary>
        public void Clear()
        {
            // Only the contents are emptied and the instances are kept, so collections already
            // handed out by the properties show up empty too.
            _boundaryfaces.Clear();
            _modifiedBodies.Clear();
        }
        #endregion
    }
}
