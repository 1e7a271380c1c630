/*
 * Tests EventHandlerGenerator.CreateDelegate, which builds a delegate of a given handler type that
 * calls a static method with the handler's arguments and a behaviour object. One test wires a
 * generated handler to an event and inspects what Record received; the other checks that a
 * delegate type returning a value is rejected.
 */
using System;
using System.Reflection;
using Seldelio.Common.AttachedBehaviours;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class EventHandlerGeneratorTests
    {
        public class Source
        {
            public event EventHandler Fired;

            public void Fire(EventArgs e)
            {
                this.Fired(this, e);
            }
        }

        public class Behaviour
        {
            public object[] Arguments;
        }

        public static object Record(object[] arguments, Behaviour invoker)
        {
            invoker.Arguments = arguments;
            return null;
        }

        [Fact]
        public void GeneratedHandlerCallsMethodWithArgumentsAndInvoker()
        {
            Source source = new Source();
            Behaviour behaviour = new Behaviour();
            EventArgs args = new EventArgs();
            MethodInfo record = typeof(EventHandlerGeneratorTests).GetMethod("Record");

            source.Fired += (EventHandler)EventHandlerGenerator.CreateDelegate(typeof(EventHandler), record, behaviour);
            source.Fire(args);

            // Record receives an array holding null first, then the event's sender and its args,
            // so the handler's own arguments start at index 1.
            Assert.Equal(new object[] { null, source, args }, behaviour.Arguments);
        }

        [Fact]
        public void HandlerTypeWithReturnValueThrows()
        {
            MethodInfo record = typeof(EventHandlerGeneratorTests).GetMethod("Record");

            Assert.Throws<ApplicationException>(() => EventHandlerGenerator.CreateDelegate(typeof(Func<object, bool>), record, new Behaviour()));
        }
    }
}
