using System.Windows.Forms;

namespace VallaVio
{
    /// <summary>
    /// LayerTreeNode.cs
    /// 
    /// Represents a single launchable layer within the tree navigator
    ///     TreeView.
    /// </summary>
    class LayerTreeNode : TreeNode
    {
        //Text displayed in the caption is assigned to Text as per standard
        string _lid = "";      // The layer ID used for web service calls


        public LayerTreeNode() : base()
        {
            
        }

        /// <summary>
        /// The caption goes to the standard TreeNode Text, and the layer id is kept separately for
        /// service calls.
        /// </summary>
        public LayerTreeNode(string caption, string lid) : base()
        {
            this.Text = caption;
            _lid = lid;
        }

        /// <summary>
        /// Starts as an empty string, so a node built with the parameterless constructor has no
        /// layer until this is set.
        /// </summary>
        public string LayerId
        {
            get { return _lid;  }
            set { _lid = value; }
        }
    }
}
