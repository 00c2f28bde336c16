// Part of the replacement of the application framework Torderel.Framework: injection attributes of the object builder.
using System;

namespace Torderel.Framework.ObjectBuilder
{
    public enum NotPresentBehavior
    {
        CreateNew,
        ThrowException,
        Ignore
    }

    public interface IParameter
    {
        object GetValue(IBuilderContext context);
    }

    // Base of every attribute that injects a value into a constructor parameter or a property.
    public abstract class ParameterAttribute : Attribute
    {
        public abstract IParameter CreateParameter(Type memberType);
    }

    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TypeOptimizerAttribute : Attribute
    {
    }

    // Injects an object of the member's type found in the work item (its items, then its services);
    // NotPresentBehavior says what happens when there is none.
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class DependencyAttribute : ParameterAttribute
    {
        public NotPresentBehavior NotPresentBehavior { get; set; } = NotPresentBehavior.CreateNew;

        public override IParameter CreateParameter(Type memberType) => new Parameter(c => Builder.ResolveDependency(c.WorkItem, memberType, NotPresentBehavior));
    }

    // Always injects a new object of the member's type, built in the same work item.
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class CreateNewAttribute : ParameterAttribute
    {
        public override IParameter CreateParameter(Type memberType) => new Parameter(c => c.WorkItem.Items.AddNew(memberType));
    }

    public class DependencyMissingException : Exception
    {
        public DependencyMissingException(string message) : base(message)
        {
        }
    }

    internal sealed class Parameter : IParameter
    {
        private readonly Func<IBuilderContext, object> resolve;

        public Parameter(Func<IBuilderContext, object> resolve)
        {
            this.resolve = resolve;
        }

        public object GetValue(IBuilderContext context) => resolve(context);
    }
}
