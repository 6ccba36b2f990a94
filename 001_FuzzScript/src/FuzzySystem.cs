/*
 * Root node holding three children in fixed slots: knowledge base, predicates and rule base.
 * Execute interprets the tree once inputs have been set on the variables. It clears the output
 * sets, then runs predicates before rules so that rules read fresh predicate values. Generate
 * assembles one C# class, FuzzyOptimizedEngine, from the children's source fragments plus fixed
 * helper methods; FuzzyEngine then compiles it at run time.
 */
using System;
using System.Text;

namespace FuzzScript
{
    internal class FuzzySystem : Node
    {

        /// <summary>
        /// Slots 0, 1 and 2 are reserved up front so the properties can index them; ToString and
        /// Execute throw while any slot is still null.
        /// </summary>
        internal FuzzySystem()
        {
            m_SiblingNodes.Add(null);
            m_SiblingNodes.Add(null);
            m_SiblingNodes.Add(null);
        }

        #region Children
        /*
         * Mmust Add knowledge base before predicates
         * */
        internal INode Predicates
        {
            get
            {
                // The getter casts to PredicatesNode, so after assigning any other node type,
                // reading this property throws.
                return (PredicatesNode)m_SiblingNodes[1];
            }
            set
            {
                m_SiblingNodes[1] = value;
            }
        }

        internal INode KnowledgeBase
        {
            get
            {
                return m_SiblingNodes[0];
            }

            set
            {
                m_SiblingNodes[0] = value;
            }
        }

        internal INode RuleBase
        {
            get
            {
                return m_SiblingNodes[2];
            }
            set
            {
                m_SiblingNodes[2] = value;
            }
        }
        #endregion




        #region Node Execution and Generation
        /// <summary>
        /// Only predicates and rules run here, from empty output sets; the knowledge base is not
        /// executed, and input sets are updated through FuzzyVariable.Value.
        /// </summary>
        public override double Execute()
        {
            // Output sets accumulate rule results by maximum, so they are zeroed first; otherwise
            // the previous call's results would persist. The cast requires the knowledge base to
            // be a KnowledgeBaseNode.
            foreach (INode n in ((KnowledgeBaseNode)KnowledgeBase).OutputVariables.Siblings)
                ((FuzzySet)SymbolTable.Instance.Get(SymbolTable.AttributeOutputVariableSet(n.Name))).Clear();

            // Predicates run before rules because rule clauses read the values that the predicates
            // store.
            Predicates.Execute();
            RuleBase.Execute();
            return 0;
        }

        public override string Generate()
        {

            /*
             * 1. Generate the knowledgebase --> basal declarations, methods to set and get fuzzy variables
             * 2. Generat the predicates --> 
             * 3. Control() method.
             */
            StringBuilder sbControlGen = new StringBuilder();

            // The class name is fixed because FuzzyEngine looks it up by this exact name after
            // compiling.
            sbControlGen.Append("using System.Collections.Generic;\nusing System;\nclass FuzzyOptimizedEngine : FuzzScript.IControlEngine{\n\n");

            // Supplies the fields, the set arrays, the Set_..._DOM methods and the public Control
            // method.
            sbControlGen.Append(KnowledgeBase.Generate());

            sbControlGen.Append(Predicates.Generate());

            sbControlGen.Append(GetGeneratedSystemMethods());

            // The Control method emitted above calls ExecutePredicates and ExecuteRuleBase, so
            // both must exist in the final class. Rule fragments become statements in this method
            // body, with a local dAlpha that they can use.
            sbControlGen.Append("\nprivate void ExecuteRuleBase()\n{\n");
            sbControlGen.Append("double dAlpha;\n");
            sbControlGen.Append(RuleBase.Generate());
            sbControlGen.Append("\n}\n");


            sbControlGen.Append("}");
            return sbControlGen.ToString();

        }


        /// <summary>
        /// With Resolution at 500, the emitted CoG helper returns index 250 for an all-zero set.
        /// MaxMin raises each output entry to the clause degree capped at alpha.
        /// </summary>
        private string GetGeneratedSystemMethods()
        {

            // Helpers are emitted as source with Resolution written in as a literal, so the
            // compiled engine uses the value current at generation time. VariableToResolution divides
            // by the step width, as FuzzyVariable.VariableToDiscreteIndex does, so that both engines
            // pick the same index for an input.
            return @"        
            private int VariableToResolution(double p_dVal, double p_dUpperVal, double p_dLowerVal)
            {
                if (p_dVal > p_dUpperVal) 
                    p_dVal = p_dUpperVal;

                if (p_dVal < p_dLowerVal)
                    p_dVal = p_dLowerVal;

                int iRet = (int)((p_dVal - p_dLowerVal) / ((p_dUpperVal - p_dLowerVal) / " + FuzzyVariable.Resolution + @"));

                if (iRet > " + (FuzzyVariable.Resolution - 1) + @")
                    iRet = " + (FuzzyVariable.Resolution - 1) + @";

                return iRet;
            }

            private double ResolutionToVariable(int p_iVal, double p_dUpperVal, double p_dLowerVal)
            {
                if (p_iVal < 0 && p_iVal > (" + FuzzyVariable.Resolution + @"))
                {
                    p_iVal = 0;
                }

                return (((double)p_iVal / (double)(" + FuzzyVariable.Resolution + @")) * (p_dUpperVal - p_dLowerVal)) + p_dLowerVal;
            }
    

            internal void MaxMin(double[] p_OutputSet,  double[] p_ClauseSet,  double p_dAlpha)
            {
                for (int i = 0; i < " + FuzzyVariable.Resolution + @"; i++)
                {
                    p_OutputSet[i] = Math.Max(p_OutputSet[i], Math.Min(p_ClauseSet[i], p_dAlpha));
                }
            }

            internal void SetDiscreteDoM(double[] p_OutputSet, int p_iVariableVal, double p_dDoM)
            {
                p_OutputSet[p_iVariableVal] = p_dDoM;
            }

            internal int CoGDefuzzification(double[] p_Set)
            {

                    double fNumerator = 0;
                    double fDenominator = 0;
                    double fCrispVal = 0;

                    for (int i = 0; i < " + FuzzyVariable.Resolution + @"; i++)
                    {
                        fNumerator += (i * p_Set[i]);
                        fDenominator += p_Set[i];
                    }

                    if (fDenominator > 0)
                        fCrispVal = fNumerator / fDenominator;
                    else
                        fCrispVal = " + FuzzyVariable.Resolution + @" / 2;

                    return (int)Math.Round(fCrispVal);
            }

            ";
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Prints the three children with headings, in slot order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sbRet = new StringBuilder();

            sbRet.Append("\n\nKnowledge Base\n");
            sbRet.Append(m_SiblingNodes[0].ToString());
            sbRet.Append("\n\nPredicates\n");
            sbRet.Append(m_SiblingNodes[1].ToString());
            sbRet.Append("\n\nRule Base\n");
            sbRet.Append(m_SiblingNodes[2].ToString());

            return sbRet.ToString();
        }


        #endregion


    }
}
