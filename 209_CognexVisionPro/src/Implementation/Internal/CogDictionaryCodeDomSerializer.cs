using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <remarks>Not for public documentation</remarks>
    public class CogDictionaryCodeDomSerializer : CodeDomSerializer
    {
        /// <summary>
        /// Writes the dictionary's keys and values into the resource file as two ArrayLists, then
        /// emits target.AddRange((ICollection)resources.GetObject(keys),
        /// (ICollection)resources.GetObject(values)). An empty dictionary, or a value that is not a
        /// CogDictionary, produces no code.
        /// </summary>
        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            CogDictionary cogDictionary = value as CogDictionary;
            if (cogDictionary == null)
            {
                return null;
            }

            if ( cogDictionary.Keys != null && cogDictionary.Keys.Count > 0 && cogDictionary.Values != null && cogDictionary.Values.Count > 0 )
            {
                // find unique Keys collection name...
                long kn = 1;
                // Tries names upward until a free one is found, so that several dictionaries on
                // one form do not clash; if Keys1 is taken this gives Keys2.
                while (manager.GetInstance("Keys" + kn.ToString()) != null)
                {
                    ++kn;
                }
                // ...create Keys collection
                ArrayList keys = (ArrayList)manager.CreateInstance(typeof(ArrayList), null, "Keys" + kn.ToString(), false);
                // ...fill Keys collection
                keys.AddRange(cogDictionary.Keys);

                // ...generate code to serialize Keys collection
                base.SerializeResource(manager, manager.GetName(keys), keys);

                // find unique Values collection name...
                long vn = kn;
                // The search starts at the keys' number, so the pair usually shares a suffix, such
                // as Keys2 and Values2.
                while (manager.GetInstance("Values" + vn.ToString()) != null)
                {
                    ++vn;
                }
                // ...create Values collection
                ArrayList values = (ArrayList)manager.CreateInstance(typeof(ArrayList), null, "Values" + vn.ToString(), false);
                // ...fill Values collection
                values.AddRange(cogDictionary.Values);
                // ...generate code to serialize Values collection
                base.SerializeResource(manager, manager.GetName(values), values);

                // generate call to ResourceManager "resources"
                ResourceManager resources = (ResourceManager)manager.GetService(typeof(ResourceManager));
                string resourceManager;
                if (null != resources)
                {
                    resourceManager = manager.GetName(resources);
                }
                else
                {
                    // implementation detail: CodeDom.ResourceCodeDomSerializer uses "resources"
                    resourceManager = "resources";
                }
                CodeMethodReferenceExpression resourceManagerGetObject = new CodeMethodReferenceExpression(new CodeVariableReferenceExpression(resourceManager), "GetObject");
                // call to get Keys collection instance
                CodeMethodInvokeExpression keysValue = new CodeMethodInvokeExpression(resourceManagerGetObject, new CodePrimitiveExpression ( manager.GetName(keys) ) );
                // call to get Values collection instance
                CodeMethodInvokeExpression valuesValue = new CodeMethodInvokeExpression(resourceManagerGetObject, new CodePrimitiveExpression ( manager.GetName(values) ) );

                // get the code dom expression for dictionary
                CodeExpression target = SerializeToReferenceExpression(manager, cogDictionary);
                // generate AddRange method on CogDictionary
                CodeMethodReferenceExpression targetAddRange = new CodeMethodReferenceExpression(target, "AddRange");
                // add arguments for AddRange
                CodeMethodInvokeExpression addRangeInvoke = new CodeMethodInvokeExpression(targetAddRange, new CodeCastExpression(typeof(ICollection), keysValue ), new CodeCastExpression(typeof(ICollection), valuesValue ));
                CodeStatementCollection statements = new CodeStatementCollection();
                statements.Add(addRangeInvoke);
                return statements;
            }
            return null;
        }

        /// <summary>
        /// Nothing is read back here; the dictionary is rebuilt by running the generated AddRange
        /// call.
        /// </summary>
        public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
        {
            return null;
        }
    }
}
