namespace LorlaLin
{
    using System.Collections.Generic;

    using AnsysInterfaces.MeshModeler;

    using OblaLio.AnsysModelingInterfaces.ComponentReferences;
    using OblaLio.Collections;

    /// <summary>
    /// THe mapped faces collection.
    /// </summary>
    public class MapMeshingCollection : IMapMeshingCollection
    {
        #region Fields

        /// <summary>
        /// The _corners faces.
        /// </summary>
        private List<IAnsysTopologyReference> _faces =
            new List<IAnsysTopologyReference>();

        /// <summary>
        /// The _mod corners.
        /// </summary>
        private System.Collections.ObjectModel.Collection<IAnsysTopologyReference> _modifiedCorners =
            new System.Collections.ObjectModel.Collection<IAnsysTopologyReference>();

        /// <summary>
        /// The _mod ends.
        /// </summary>
        private System.Collections.ObjectModel.Collection<IAnsysTopologyReference> _modifiedEnds =
            new System.Collections.ObjectModel.Collection<IAnsysTopologyReference>();

        /// <summary>
        /// The _modified sides.
        /// </summary>
        private System.Collections.ObjectModel.Collection<IAnsysTopologyReference> _modifiedSides =
            new System.Collections.ObjectModel.Collection<IAnsysTopologyReference>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MapMeshingCollection"/> class. 
        /// The mapped faces collection.   
        /// </summary>
        public MapMeshingCollection()
        {
            // Every field is initialised empty already, so this call leaves the same state that a
            // later Clear produces.
            this.Clear();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets FaceStyleFaces.
        /// </summary>
        public ICollection<IAnsysTopologyReference> FaceStyleFaces
        {
            get
            {
                // This hands out the backing List itself as an ICollection. Callers can change it
                // directly without AddUnique, and a cast back to List also works.
                return this._faces;
            }
        }

        /// <summary>
        /// Gets FaceStyleCorners.
        /// </summary>
        public ICollection<IAnsysTopologyReference> FaceStyleCorners
        {
            get
            {
                // This returns the same live instance every time, so changes made through it or
                // through AddFaceStyleCorners are seen by every holder.
                return this._modifiedCorners;
            }
        }

        /// <summary>
        /// Gets FaceStyleEnds.
        /// </summary>
        public ICollection<IAnsysTopologyReference> FaceStyleEnds
        {
            get
            {
                return this._modifiedEnds;
            }
        }

        /// <summary>
        /// Gets FaceStyleSides.
        /// </summary>
        public ICollection<IAnsysTopologyReference> FaceStyleSides
        {
            get
            {
                return this._modifiedSides;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The add face style faces.
        /// </summary>
        /// <param name="modifiedFaces"> The modified faces. </param>
        public void AddFaceStyleFaces(ICollection<IAnsysTopologyReference> modifiedFaces)
        {
            // All four Add methods send their input through CollectionHelper.AddUnique, so adding
            // straight through a property bypasses that helper. Arguments are not checked for null
            // here.
            CollectionHelper.AddUnique(this._faces, modifiedFaces);
        }

        /// <summary>
        /// The add face style corners.
        /// </summary>
        /// <param name="modifiedConers"> The modified coners. </param>
        public void AddFaceStyleCorners(ICollection<IAnsysTopologyReference> modifiedConers)
        {
            CollectionHelper.AddUnique(this._modifiedCorners, modifiedConers);
        }

        /// <summary>
        /// The add face style ends.
        /// </summary>
        /// <param name="modifiedEnds"> The modified ends. </param>
        public void AddFaceStyleEnds(ICollection<IAnsysTopologyReference> modifiedEnds)
        {
            CollectionHelper.AddUnique(this._modifiedEnds, modifiedEnds);
        }

        /// <summary>
        /// The add face style sides.
        /// </summary>
        /// <param name="modifiedSides"> The modified sides. </param>
        public void AddFaceStyleSides(ICollection<IAnsysTopologyReference> modifiedSides)
        {
            CollectionHelper.AddUnique(this._modifiedSides, modifiedSides);
        }

        /// <summary>
        /// The clear.
        /// </summary>
        public void Clear()
        {
            // The instances are kept and only their contents are dropped, so references taken
            // earlier from the properties become empty too.
            this._faces.Clear();
            this._modifiedCorners.Clear();
            this._modifiedEnds.Clear();
            this._modifiedSides.Clear();
        }

        #endregion
    }
}
