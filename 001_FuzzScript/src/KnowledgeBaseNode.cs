/*
 * Holds the input and output variable lists and emits the data members and the public Control
 * method of the compiled engine. For each input it writes one DoM field per set and a method that
 * copies each set's degree at a given index into those fields. It also writes the variable's
 * limits and arrays; Control maps each input value to an index and calls that method. For each
 * output it emits an array cleared at the start of Control, then defuzzifies it into the caller's
 * dictionary after predicates and rules have run.
 */
using System;
using System.Collections.Generic;
using System.Text;

using FuzzScript;

namespace FuzzScript
{

    internal class KnowledgeBaseNode : Node
    {

        internal KnowledgeBaseNode()
        {
            // The override below throws, so the two fixed slots are added through the base method.
            base.AddSibling(null);
            base.AddSibling(null);
        }

        /// <summary>
        /// Children are only replaced through InputVariables and OutputVariables, never appended.
        /// </summary>
        public override void AddSibling(INode p_SiblingNode)
        {
            throw new Exception("Error - Attempt to add a sibling node to a Knowledgebase node");
        }


        #region Chiuldren
        public INode InputVariables
        {
            get
            {
               return  m_SiblingNodes[0];
            }
            set
            {
                m_SiblingNodes[0] = value;
            }
        }

        public INode OutputVariables
        {
            get
            {
                return m_SiblingNodes[1];
            }
            set
            {
                m_SiblingNodes[1] = value;
            }
        }
        #endregion

        /// <summary>
        /// Two builders grow side by side: sbControlGen collects the class members, and
        /// sbExecutionGen the body of Control, which is appended last.
        /// </summary>
        public override string Generate()
        {

            StringBuilder sbControlGen = new StringBuilder();

            StringBuilder sbSetGenMethod = new StringBuilder();
            StringBuilder sbExecutionGen = new StringBuilder();

            sbExecutionGen.Append( "int iDOM;\n");

            INode fzVarInput;

            foreach (INode n in InputVariables.Siblings)
            {
                fzVarInput = n;
                // Cleared for each variable so that each Set_..._DOM method contains only its own
                // variable's assignments.
                sbSetGenMethod.Remove(0, sbSetGenMethod.Length);
                foreach (INode SetNode in fzVarInput.Siblings)
                {
                   
                    sbControlGen.Append("\ndouble " + SymbolTable.AttributeSetDOM(fzVarInput.Name, SetNode.Name) + ";\n");
                    sbSetGenMethod.Append(SymbolTable.AttributeSetDOM(fzVarInput.Name, SetNode.Name) + " = ");
                    sbSetGenMethod.Append(SymbolTable.AttributeFuzzySet(fzVarInput.Name, SetNode.Name) + "[p_iDom];\n");
                }

                sbControlGen.Append("private void " + SymbolTable.MethodSetVariableDOMMethod(fzVarInput.Name) + "(int p_iDom){\n");
                sbControlGen.Append(sbSetGenMethod);
                sbControlGen.Append("}\n\n");

                sbControlGen.Append(fzVarInput.Generate());
                // The generated code reads p_InternalState by the variable's declared name, so a
                // missing key throws inside Control at run time.
                sbExecutionGen.Append("iDOM = VariableToResolution(p_InternalState[\""+fzVarInput.Name+"\"]," + 
                    SymbolTable.AttributeVariableUpperLimit(fzVarInput.Name) + "," +  
                    SymbolTable.AttributeVariableLowerLimit(fzVarInput.Name) +");\n");
                    sbExecutionGen.Append(SymbolTable.MethodSetVariableDOMMethod(fzVarInput.Name) + "(iDOM);\n");
               }

            // Predicates run once the inputs are set, and before the rules, as in FuzzySystem.Execute.
            sbExecutionGen.Append("\nExecutePredicates();\nExecuteRuleBase();\n");

            INode fzVarOutput;
            foreach (INode n in OutputVariables.Siblings)
            {
                fzVarOutput = n;

                // Each output gets an array of Resolution entries, cleared at the start of Control.
                sbControlGen.Append("double[] " + SymbolTable.AttributeOutputVariableSet(fzVarOutput.Name) + " = new double [" + FuzzyVariable.Resolution + "];\n");
                // Inserted at the front so that clearing comes before input handling; with several
                // outputs the clears end up in reverse order, which does not affect the result.
                sbExecutionGen.Insert(0, "Array.Clear(" + SymbolTable.AttributeOutputVariableSet(fzVarOutput.Name) + ", 0, " + FuzzyVariable.Resolution + ");\n");
                sbControlGen.Append(fzVarOutput.Generate());
                // Only outputs whose names the caller put in p_ControlValues are written; the
                // others are computed but not returned.
                sbExecutionGen.Append("if(p_ControlValues.ContainsKey(\"" + fzVarOutput.Name + "\"))\n{");
                sbExecutionGen.Append("p_ControlValues[\"" + fzVarOutput.Name + "\"]=  \r\n" +
                    "                    ResolutionToVariable(\r\n" +
                    "                    CoGDefuzzification(" + SymbolTable.AttributeOutputVariableSet(fzVarOutput.Name) + "),\r\n" +
                    "                    " + SymbolTable.AttributeVariableUpperLimit(fzVarOutput.Name) + ",\r\n" +
                    "                    " + SymbolTable.AttributeVariableLowerLimit(fzVarOutput.Name) + "\r\n                    );");
                sbExecutionGen.Append("}\n");

            }



            // Matches the Control signature of IControlEngine, which FuzzyEngine also implements.
            sbControlGen.Append("\n\npublic void Control(Dictionary<string, double> p_InternalState, Dictionary<string, double> p_ControlValues)\n");
            sbControlGen.Append("{\n");
            sbControlGen.Append(sbExecutionGen);
            sbControlGen.Append("}");

            return sbControlGen.ToString();

        }


    }
}
