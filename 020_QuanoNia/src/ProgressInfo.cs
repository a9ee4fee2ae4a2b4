using System;
using System.Collections.Generic;
using System.Linq;

namespace QuanoNia
{
    [Serializable]
    public class ProgressLineInfo
    {
        private int _pr;
        /// <summary>
        /// Progress in percentages (0-100 - all input otherwise will be ceiled or floored)
        /// </summary>
        public int Progress
        {
            get
            {
                return _pr;
            }
            set
            {
                // Clamps instead of throwing, so 150 is stored as 100 and -5 as 0.
                _pr = Math.Max(Math.Min(100, value), 0);
            }
        }
        /// <summary>
        /// Text used to express the progress
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="lbl">Optional text</param>
        /// <param name="prog">Optional progress, default is 0</param>
        public ProgressLineInfo(string lbl = "", int prog = 0)
        {
            this.Text = lbl;
            // Assigned through the property so the constructor argument is clamped too.
            this.Progress = prog;
        }

        /// <summary>
        /// Clears the line progress
        /// </summary>
        public void Clear()
        {
            Text = "";
            Progress = 0;
        }

    }

    /// <summary>
    /// Class thats contains information about the progress of a method
    /// </summary>
    [Serializable]
    public class ProgressInfo
    {
        /// <summary>
        /// Index memory capacity
        /// </summary>
        public const int MAXINDEX = 8;

        /// <summary>
        /// Grows on demand up to MAXINDEX + 1 entries; slots below an accessed index are filled
        /// with empty lines.
        /// </summary>
        private List<ProgressLineInfo> _info;

        /// <summary>
        /// Allows, only allows, MAXINDEX + 1 different ProgressLines
        /// </summary>
        public ProgressInfo()
        {
            _info = new List<ProgressLineInfo>();
        }

        /// <summary>
        /// Retrieves the progress info at the given index. At index &lt; 0 or &gt; MAXINDEX a new empty line is returned that is not stored.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ProgressLineInfo this[int index]
        {
            get
            {
                // Out-of-range reads return a detached line, so writes to its Text or Progress are
                // lost rather than throwing.
                if (index < 0 || index > MAXINDEX)
                {                	
                    return new ProgressLineInfo("", 0);
                }                	
                	
                // Reading an index beyond the current count pads the list, e.g. reading index 3 on
                // an empty list adds 4 lines.
                while (index >= _info.Count)
                {
                	_info.Add(new ProgressLineInfo("", 0));
                }
               	
                return _info[index];
            }
            set
            {
                // The setter throws where the getter tolerates out-of-range indexes.
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("Index should be >= 0");
                }

                if (index > MAXINDEX)
                {
                    throw new ArgumentOutOfRangeException("Index should be <= " + MAXINDEX);
                }

                while (index >= _info.Count)
                {
                	_info.Add(new ProgressLineInfo("", 0));                	
                }
                
                // The value may be null; Clear replaces null entries with empty lines.
                _info[index] = value;
            }
        }
        
        /// <summary>
        /// Clears all info at and above the given index
        /// </summary>
        /// <param name="startindex"></param>
        public void Clear(int startindex = 0)
        {
            // Clears only existing lines; a startindex at or beyond the count does nothing, and a
            // negative one throws on the first access.
            for (int index = startindex; index < _info.Count; index++)
            {
                if (this._info[index] == null)
                {
                    this._info[index] = new ProgressLineInfo("", 0);
                }
                else
                {
                    // Clears in place, so any caller holding this line sees the reset.
                    this._info[index].Clear();                    
                }                
            }          
        }

    }
}
