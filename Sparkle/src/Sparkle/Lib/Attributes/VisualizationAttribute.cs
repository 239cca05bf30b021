/*
 * Holds display settings for one property: read-only, visible, enabled, label position, and either
 * automatic or explicit size and placement. The setters keep the auto flags and their values
 * consistent. Turning AutoSize or AutoLocation on zeroes the matching dimensions or coordinates,
 * while setting any nonzero dimension or coordinate turns the matching flag off. The last setter
 * called wins: Height = 20 followed by AutoSize = true ends with Height 0.
 */
using System;

namespace Sparkle.Lib.Attributes
{
    /// <summary>
    /// Attribute define visualization format in LOB - SL runtime
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class VisualizationAttribute : Attribute
    {
        private bool _readOnly = false;
        private bool _visible = true;
        private bool _enable = true;
        /// <summary>
        /// Starts true, so Height and Width read 0 until a setter gives them a value.
        /// </summary>
        private bool _autoSize = true;
        private LabelLocation _labelAt = LabelLocation.Left;
        /// <summary>
        /// Starts true; any nonzero Row, Col, X or Y set later turns it off.
        /// </summary>
        private bool _autoLocation = true;
        private int _row = 0;
        private int _col = 0;
        private int _x = 0;
        private int _y = 0;
        private int _height = 0;
        private int _width = 0;
		private bool _fullWidth = false;

        public VisualizationAttribute()
        {
            
        }
        /// <summary>
        /// Assigns the fields directly, so AutoSize stays true even for a nonzero height or width;
        /// only the Height, Width and FullWidth setters clear it.
        /// </summary>
        public VisualizationAttribute(int height, int width)
        {
            _height = height;
            _width = width;
        }
        public VisualizationAttribute(bool visible)
        {
            _visible = visible;
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set  { _readOnly = value;}
        }
        public bool Visible
        {
            get { return _visible; }
            set  { _visible = value;}
        }
        public bool Enable
        {
            get { return _enable; }
            set  { _enable = value;}
        }
        public bool AutoSize
        {
            get { return _autoSize; }
            set
            {
                _autoSize = value;
                // Example: Width = 200 sets AutoSize false; setting AutoSize = true afterwards
                // resets Width to 0.
                if (_autoSize)
                {
                    _height = 0;
                    _width = 0;
                }
            }
        }
        public LabelLocation LableAt
        {
            get  { return _labelAt; }
            set { _labelAt = value;}
        }
        public bool AutoLocation
        {
            get { return _autoLocation; }
            set
            {
                _autoLocation = value;
                if (_autoLocation)
                {
                    _x = 0; _y = 0;
                    _row = 0; _col = 0;
                }
            }
        }
        

        public int Row 
        { 
            get { return _row; }
            set 
            { 
                _row = value;
                // Setting 0 leaves AutoLocation unchanged, so zeroing a coordinate never turns
                // automatic placement back on.
                if (_row != 0)
                    _autoLocation = false;
            }
        }
        public int Col
        {
            get { return _col; }
            set
            {
                _col = value;
                if (_col != 0)
                    _autoLocation = false;
            }
        }
        public int X
        { 
            get { return _x; }
            set 
            { 
                _x = value;
                if (_x != 0)
                    _autoLocation = false;
            }
        }
        public int Y
        {
            get { return _y; }
            set
            { 
                _y = value;
                if (_y != 0)
                    _autoLocation = false;
            }
        }
       
        

        public int Height 
        {
            get { return _height; }
            set 
            { 
                _height = value;
                if (_height != 0)
                    _autoSize = false;
            }
        }
        public int Width
        {
            get { return _width; }
            set 
            { 
                _width = value;
                if (_width != 0)
                    _autoSize = false;
            }
        }
		public bool FullWidth
		{
			get { return _fullWidth; }
			set
			{
				_fullWidth = value;
				// Clears AutoSize whatever the value, so even FullWidth = false turns automatic
				// sizing off, while Height and Width keep their values.
				_autoSize = false;
			}
		}
    }
}
