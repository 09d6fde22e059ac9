namespace LorlaLin
{
    using System.Collections.Generic;

    using AnsysInterfaces.MeshModeler;

    using OblaLio.AnsysModelingInterfaces.ComponentReferences;
    using OblaLio.Collections;

    /// <summary>
    /// THe match control collection.
    /// </summary>
    public class MatchControlCollection : IMatchControlCollection
    {
        #region Fields

        /// <summary>
        /// The _high ansys topology references.
        /// </summary>
        private List<IAnsysTopologyReference> _highAnsysTopologyReferences =
            new List<IAnsysTopologyReference>();

        /// <summary>
        /// The _low ansys topology references.
        /// </summary>
        private System.Collections.ObjectModel.Collection<IAnsysTopologyReference> _lowAnsysTopologyReferences =
            new System.Collections.ObjectModel.Collection<IAnsysTopologyReference>();

        /// <summary>
        /// The Low axis origin.
        /// </summary>
        private System.Collections.ObjectModel.Collection<double> _lowAxisCenter =
            new System.Collections.ObjectModel.Collection<double>();

        /// <summary>
        /// The High axis z vector's x component.
        /// </summary>
        private System.Collections.ObjectModel.Collection<double> _highAxisZVX =
            new System.Collections.ObjectModel.Collection<double>();

        /// <summary>
        /// The High axis z vector's z component.
        /// </summary>
        private System.Collections.ObjectModel.Collection<double> _highAxisZVZ =
            new System.Collections.ObjectModel.Collection<double>();

        /// <summary>
        /// The High axis origin.
        /// </summary>
        private System.Collections.ObjectModel.Collection<double> _highAxisCenter =
            new System.Collections.ObjectModel.Collection<double>();

        /// <summary>
        /// The Low axis z vector's x component.
        /// </summary>
        private System.Collections.ObjectModel.Collection<double> _lowAxisZVX =
            new System.Collections.ObjectModel.Collection<double>();

        /// <summary>
        /// The Low axis z vector's z component.
        /// </summary>
        private System.Collections.ObjectModel.Collection<double> _lowAxisZVZ =
            new System.Collections.ObjectModel.Collection<double>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchControlCollection"/> class. 
        /// Initializes a new instance of the MatchControlCollection class.   
        /// </summary>
        public MatchControlCollection()
        {
            // The instance starts from the same empty state that Clear restores.
            this.Clear();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets HighAnsysTopologyReferences.
        /// </summary>
        public ICollection<IAnsysTopologyReference> HighAnsysTopologyReferences
        {
            get
            {
                // The getters return the live lists, not copies, so changes made through them go
                // straight into this collection.
                return this._highAnsysTopologyReferences;
            }
        }

        /// <summary>
        /// Gets LowAnsysTopologyReferences.
        /// </summary>
        public ICollection<IAnsysTopologyReference> LowAnsysTopologyReferences
        {
            get
            {
                return this._lowAnsysTopologyReferences;
            }
        }

        /// <summary>
        /// Gets HighAxisCenter.
        /// </summary>
        public ICollection<double> HighAxisCenter
        {
            get
            {
                return this._highAxisCenter;
            }
        }

        /// <summary>
        /// Gets LowAxisCenter.
        /// </summary>
        public ICollection<double> LowAxisCenter
        {
            get
            {
                return this._lowAxisCenter;
            }
        }

        /// <summary>
        /// Gets HighAxisZVZ.
        /// </summary>
        public ICollection<double> HighAxisZVZ
        {
            get
            {
                return this._highAxisZVZ;
            }
        }

        /// <summary>
        /// Gets LowAxisZVZ.
        /// </summary>
        public ICollection<double> LowAxisZVZ
        {
            get
            {
                return this._lowAxisZVZ;
            }
        }

        /// <summary>
        /// Gets HighAxisZVX.
        /// </summary>
        public ICollection<double> HighAxisZVX
        {
            get
            {
                return this._highAxisZVX;
            }
        }

        /// <summary>
        /// Gets LowAxisZVX.
        /// </summary>
        public ICollection<double> LowAxisZVX
        {
            get
            {
                return this._lowAxisZVX;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The add match high body.
        /// </summary>
        /// <param name="highTopoReferences"> The high topo references. </param>
        public void AddMatchHighGeometry(ICollection<IAnsysTopologyReference> highTopoReferences)
        {
            // References are added without repeats, while the axis value lists below accept every
            // value, duplicates included.
            CollectionHelper.AddUnique(this._highAnsysTopologyReferences, highTopoReferences);
        }

        /// <summary>
        /// The add match low body.
        /// </summary>
        /// <param name="lowTopoReferences"> The low topo references. </param>
        public void AddMatchLowGeometry(ICollection<IAnsysTopologyReference> lowTopoReferences)
        {
            CollectionHelper.AddUnique(this._lowAnsysTopologyReferences, lowTopoReferences);
        }

        /// <summary>
        /// The add high axis center.
        /// </summary>
        /// <param name="highAxisCenter"> The high axis origin. </param>
        public void AddHighAxisCenter(ICollection<double> highAxisCenter)
        {
            // Values are appended in the order given. Any grouping of values per axis is kept only
            // by the order in which callers add them.
            foreach (double attr in highAxisCenter)
            {
                this._highAxisCenter.Add(attr);
            }
        }

        /// <summary>
        /// The add low axis center.
        /// </summary>
        /// <param name="lowAxisCenter"> The Low axis origin. </param>
        public void AddLowAxisCenter(ICollection<double> lowAxisCenter)
        {
            // Like the high center, this appends each value with no count or duplicate check.
            foreach (double attr in lowAxisCenter)
            {
                this._lowAxisCenter.Add(attr);
            }
        }

        /// <summary>
        /// The add high axis z vz.
        /// </summary>
        /// <param name="highAxisZVZ"> The high axis z v z. </param>
        public void AddHighAxisZVZ(ICollection<double> highAxisZVZ)
        {
            // Every value is appended, so calling this twice with the same input stores the values
            // twice.
            foreach (double attr in highAxisZVZ)
            {
                this._highAxisZVZ.Add(attr);
            }
        }

        /// <summary>
        /// The add low axis z vz.
        /// </summary>
        /// <param name="lowAxisZVZ"> The low axis z v z. </param>
        public void AddLowAxisZVZ(ICollection<double> lowAxisZVZ)
        {
            foreach (double attr in lowAxisZVZ)
            {
                this._lowAxisZVZ.Add(attr);
            }
        }

        /// <summary>
        /// The add high axis z vx.
        /// </summary>
        /// <param name="highAxisZVX"> The high axis z v x. </param>
        public void AddHighAxisZVX(ICollection<double> highAxisZVX)
        {
            foreach (double attr in highAxisZVX)
            {
                this._highAxisZVX.Add(attr);
            }
        }

        /// <summary>
        /// The add low axis z vx.
        /// </summary>
        /// <param name="lowAxisZVX"> The low axis z v x. </param>
        public void AddLowAxisZVX(ICollection<double> lowAxisZVX)
        {
            foreach (double attr in lowAxisZVX)
            {
                this._lowAxisZVX.Add(attr);
            }
        }

        /// <summary>
        /// The clear.
        /// </summary>
        public void Clear()
        {
            // Every list is emptied, references and axis values alike, so a reused instance
            // carries nothing over from its previous match.
            this._highAnsysTopologyReferences.Clear();
            this._lowAnsysTopologyReferences.Clear();
            this._highAxisCenter.Clear();
            this._highAxisZVX.Clear();
            this._highAxisZVZ.Clear();
            this._lowAxisCenter.Clear();
            this._lowAxisZVX.Clear();
            this._lowAxisZVZ.Clear();
        }

        #endregion
    }
}
