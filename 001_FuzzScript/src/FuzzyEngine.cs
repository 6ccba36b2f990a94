/*
 * Parses a fuzzy-control definition into a FuzzySystem tree and offers two ways to run it. Control
 * interprets the tree directly through the shared SymbolTable. It pushes input values into
 * variables, runs predicates and rules, then defuzzifies the requested outputs. Generate turns the
 * tree into C# source, compiles it in memory and returns an instance of the compiled
 * FuzzyOptimizedEngine class.
 */
using System;
using System.Collections.Generic;

using FuzzScript;

namespace FuzzScript
{
    public class FuzzyEngine : IControlEngine
    {
        private  FuzzySystem m_System = null;
        private Dictionary<string, double> m_ControlValues = null;

        /// <summary>
        /// Parses with Scanner and Parser and keeps the resulting system; a parse that records
        /// errors without throwing still completes and only prints the count.
        /// </summary>
        public FuzzyEngine(string p_sDefinition)
        {
            Parser p = null;
            try
            {
                Scanner s = new Scanner(p_sDefinition);
                p = new Parser(s);
                p.Parse();

                Console.Write(p.errors.count + " errors detected\n");
                m_System = p.m_System;

                Console.Write(m_System.ToString() + "\n");
            }
            catch (Exception e)
            {
                // p is still null when the Scanner constructor throws, so the error count is
                // reported only once parsing had started and recorded errors.
                if (p != null && p.errors.count > 0)
                    Console.Write(p.errors.count + " errors detected\n");
                else
                    Console.Write(e.Message);

                // The caught exception is not passed on as the inner exception, so callers see
                // only the definition text.
                throw new Exception("Error in parsing " + p_sDefinition + "\n");
            }
        }

        /// <summary>
        /// Input keys must name variables registered in SymbolTable, because Get throws for an
        /// unknown key and the cast needs a FuzzyVariable; setting Value refreshes the DoM of each
        /// of that variable's sets.
        /// </summary>
        public void Control(Dictionary<string,double> p_InternalState, Dictionary<string,double> p_ControlValues)
        {

            foreach (KeyValuePair<string,double> k in p_InternalState)
            {
                ((FuzzyVariable)SymbolTable.Instance.Get(k.Key)).Value = k.Value;
            }

            // Runs only after all inputs are set, because the predicates read the set DoMs that
            // the Value setters just loaded.
            m_System.Execute(); 

            // The first call builds the cache from the caller's keys; later calls overwrite or add
            // entries, so keys from earlier calls stay cached.
            if (m_ControlValues == null)
            {
                m_ControlValues = new Dictionary<string, double>();
                foreach (string s in p_ControlValues.Keys)
                {
                   m_ControlValues.Add(s, ((FuzzyVariable)SymbolTable.Instance.Get(s)).GetOutputValue());
                }
            }
            else
            {
                foreach (KeyValuePair<string, double> k in p_ControlValues)
                {
                    double f = (((FuzzyVariable)SymbolTable.Instance.Get(k.Key))).GetOutputValue();
                    m_ControlValues[k.Key] = f;
                }
            }

            // Writes every cached entry back, including keys that were passed only in an earlier
            // call.
            foreach (KeyValuePair<string, double> k in m_ControlValues)
            {
                p_ControlValues[k.Key] = m_ControlValues[k.Key];
            }

        }

       

        /// <summary>
        /// Returns null when compilation fails, the type is absent or instantiation throws;
        /// compiler errors are only printed.
        /// </summary>
        public IControlEngine Generate()
        {

            string strFuzzyOptGenCode = m_System.Generate();

           return GenerateControlSystem(strFuzzyOptGenCode);
        }

        /// <summary>
        /// Same as Generate, but first saves the emitted source to p_sFile, replacing its contents.
        /// </summary>
        internal IControlEngine Generate(string p_sFile)
        {
            string strFuzzyOptGenCode = m_System.Generate();
            System.IO.TextWriter tw = new System.IO.StreamWriter(p_sFile);
            tw.WriteLine(strFuzzyOptGenCode);
            tw.Close();

            return GenerateControlSystem(strFuzzyOptGenCode);
        }


        private IControlEngine GenerateControlSystem(string p_sSource)
        {
            IControlEngine ctrlSystem = null;

            Microsoft.CSharp.CSharpCodeProvider csc = new Microsoft.CSharp.CSharpCodeProvider();

            System.CodeDom.Compiler.CompilerParameters parm = new System.CodeDom.Compiler.CompilerParameters();
            parm.GenerateInMemory = true;
            parm.GenerateExecutable = false;
            parm.ReferencedAssemblies.Add("System.dll");
            // The generated class implements FuzzScript.IControlEngine, so the compilation needs
            // this library, referenced by file name.
            parm.ReferencedAssemblies.Add("FuzzyEngine.dll");
            System.CodeDom.Compiler.CompilerResults cmp = csc.CompileAssemblyFromSource(parm, p_sSource);


            foreach (System.CodeDom.Compiler.CompilerError ce in cmp.Errors)
                Console.WriteLine(ce.ErrorText);


            if (!cmp.Errors.HasErrors && cmp.CompiledAssembly != null)
            {
                // This name must match the class name written by FuzzySystem.Generate.
                Type FuzzyEngineType = cmp.CompiledAssembly.GetType("FuzzyOptimizedEngine");
                try
                {
                    if (FuzzyEngineType != null)
                    {
                        ctrlSystem = (IControlEngine)Activator.CreateInstance(FuzzyEngineType);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }


            return ctrlSystem;
        
        }


    }
}
