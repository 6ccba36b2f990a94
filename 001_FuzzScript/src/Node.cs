/*
 * Base tree node with a name and a list of child nodes. By default Execute runs the children in
 * order, discards their results and returns 0. Generate concatenates their source fragments.
 * Subclasses override these methods to fix children in slots or to emit their own code.
 */
using System.Collections.Generic;
using System.Text;

namespace FuzzScript
{
    /// <summary>
    /// Parsed structural components of the control engine
    /// </summary>
    public class Node : INode
    {

        /// <summary>
        /// Subclasses use indices in this list as named slots, reserving them with null entries.
        /// </summary>
        protected List<INode> m_SiblingNodes;
        protected string m_sName;

        internal Node()
        {

            m_SiblingNodes = new List<INode>();
        }
        /// <summary>
        /// Returns the live list, so callers can change the children directly.
        /// </summary>
        public List<INode> Siblings
        {
            get
            {
                return m_SiblingNodes;
            }
        }

        public string Name
        {
            get
            {
                return m_sName;
            }
            set
            {
                m_sName = value;
            }
        }


        /// <summary>
        /// A null child makes this throw, so every slot must be filled before execution.
        /// </summary>
        public virtual double Execute()
        {
            for (int i = 0; i < m_SiblingNodes.Count; i++)
            {
                m_SiblingNodes[i].Execute();
            }

            return 0;
        }

        public virtual void AddSibling(INode p_SiblingNode)
        {
            m_SiblingNodes.Add(p_SiblingNode);
        }

        public virtual string Generate()
        {

            StringBuilder generatedCode = new StringBuilder();
            for (int i = 0; i < m_SiblingNodes.Count; i++)
            {
                generatedCode.Append(m_SiblingNodes[i].Generate());
            }

            return generatedCode.ToString();

        }


        

        /// <summary>
        /// Each child's text is preceded by a line-break pair.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < m_SiblingNodes.Count; i++)
            {
                sb.Append("\n\r");
                sb.Append(m_SiblingNodes[i].ToString());

            }

            return sb.ToString();
        }

    }
}
