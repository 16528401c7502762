namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// A CodeDomSerializer for the CogDataBindingsCollection class.
    /// The serializer generates code that uses the Add method of the bindings collection.
    /// </summary>
    public class CogDataBindingsCodeDomSerializer : System.ComponentModel.Design.Serialization.CodeDomSerializer
    {
        /// <summary>
        /// Handles CogDataBindingsCollection values; returns null for anything else.
        /// </summary>
        public override System.Object Serialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, System.Object value)
        {
            // Any other type yields null, so no code is written for it.
            CogDataBindingsCollection bindings = value as CogDataBindingsCollection;
            if (bindings == null)
                return null;

            // context is the property reference, for example, cogSimpleFilter1.Bindings.
            object contextObj = manager.Context.Current;

            // if this is an expression, we get the property reference from the property it is contained within.
            if (contextObj.GetType().Name == "CodeValueExpression")
                contextObj = contextObj.GetType().InvokeMember("Expression",
                        System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null,
                        manager.Context.Current, null);

            System.CodeDom.CodePropertyReferenceExpression contextExpression = contextObj as System.CodeDom.CodePropertyReferenceExpression;
            // Without a property reference there is no target for Add, so nothing is written.
            if (contextExpression == null)
            {
                // bad context, we can't write this 
                return null;
            }

            System.CodeDom.CodeStatementCollection statements = new System.CodeDom.CodeStatementCollection();

            // for each binding, call Add on the referenced bindings collection. For example:
            // cogSimpleAcquireFifoEditV21.Subject.StateBindings.Add("Subject.Status.Running", cogAcquireProgressBar1, "Value");
            for (int i = 0; i < bindings.Count; i++)
            {
                CogDataBinding binding = bindings[i];

                System.CodeDom.CodeExpression sourceReference =
                    SerializeToReferenceExpression(manager, binding.Source);
                System.CodeDom.CodeMethodReferenceExpression addMethod = new System.CodeDom.CodeMethodReferenceExpression(contextExpression, "Add");
                // The order must match Add: destination path, source object, source path, as in
                // the example above.
                System.CodeDom.CodeExpression[] parms = new System.CodeDom.CodeExpression[] {
                    new System.CodeDom.CodePrimitiveExpression(binding.DestinationPath),
                    sourceReference,
                    new System.CodeDom.CodePrimitiveExpression(binding.SourcePath)};

                statements.Add(new System.CodeDom.CodeMethodInvokeExpression(addMethod, parms));
            }
            // An empty bindings collection returns an empty statement collection, not null.
            return statements;
        }

        /// <summary>
        /// Doesn't handle deserialization; always returns null.
        /// </summary>
        public override System.Object Deserialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, System.Object codeObject)
        {
            return null;
        }
    }
}
