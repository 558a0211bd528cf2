/*
 * Holds one named polygon as two parallel vertex lists, one scaled and one logical.
 * MapLogicalPolyReader adds to both lists for each vertex, so index i in each list refers to the
 * same vertex.
 */
using System.Collections;

namespace GameDesignerToolsHelper
{
    public class MapScalePoly
    {
        // vars
        private string _polyName;
        private ArrayList _scaleVectexs;
        private ArrayList _logicalVectexs;

        // constructor
        public MapScalePoly()
        {
            this._scaleVectexs = new ArrayList();
            this._logicalVectexs = new ArrayList();
        }

        public string Name
        {
            get { return this._polyName; }
            set { this._polyName = value; }
        }

        /// <summary>
        /// The lists are returned directly, so callers can change their contents.
        /// </summary>
        public ArrayList ScaleVectexs { get { return this._scaleVectexs; } }
        public ArrayList LogicalVectexs { get { return this._logicalVectexs; } }

        public void AddLogicalVectex(fPoint2d point)
        {
            this._logicalVectexs.Add(point);
        }
        public void AddScaleVectex(fPoint2d point)
        {
            this._scaleVectexs.Add(point);
        }
    }
}
