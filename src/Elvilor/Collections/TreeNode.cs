namespace Elvilor.Collections
{
    /// <summary>
    /// A node of a tree whose children sit in an array. AllocateChildren sizes the array up front;
    /// giving a node its parent appends the node to the parent's children (growing the array when
    /// it is full).
    /// </summary>
    public class TreeNode<T>
    {
        protected TreeNode<T> m_Parent = null;
        protected TreeNode<T>[] m_aChildren = null;
        protected int m_iChildCount = 0;

        public TreeNode<T> parent
        {
            get { return m_Parent; }
            set
            {
                m_Parent = value;
                if (value != null)
                    value.AppendChild(this);
            }
        }

        public void AllocateChildren(int iCount)
        {
            m_aChildren = new TreeNode<T>[iCount];
            m_iChildCount = 0;
        }

        protected void AppendChild(TreeNode<T> child)
        {
            if (m_aChildren == null || m_iChildCount >= m_aChildren.Length)
                System.Array.Resize(ref m_aChildren, m_iChildCount + 1);
            m_aChildren[m_iChildCount++] = child;
        }
    }
}
