/*
 * Declares two sealed attributes that only carry metadata: ValueProviderAttribute stores a single
 * name and may be repeated on a property, field or parameter, while ContractAnnotationAttribute
 * stores a contract string plus a flag and may be repeated on a method.
 */
using System;
using TimeLogger.Wpf.Client.Annotations;

namespace TimeLogger.Wpf.Client.Annotations
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
        AllowMultiple = true)]
    public sealed class ValueProviderAttribute : Attribute
    {
        public ValueProviderAttribute([NotNull] string name)
        {
            Name = name;
        }

        [NotNull]
        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContractAnnotationAttribute : Attribute
    {
        /// <summary>
        /// Chains to the two-argument constructor with ForceFullStates set to false.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract)
            : this(contract, false)
        {
        }

        public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
        {
            Contract = contract;
            ForceFullStates = forceFullStates;
        }

        [NotNull]
        public string Contract { get; private set; }

        public bool ForceFullStates { get; private set; }
    }
}
