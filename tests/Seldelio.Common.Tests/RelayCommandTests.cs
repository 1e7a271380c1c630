/*
 * Checks that RelayCommand and RelayCommand<T> run their delegate on Execute, follow the optional
 * predicate in CanExecute, and reject a null execute delegate.
 */
using System;
using Seldelio.Common.Command;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class RelayCommandTests
    {
        [Fact]
        public void RelayCommandRunsDelegateAndFollowsPredicate()
        {
            int runs = 0;
            bool allowed = false;
            // The predicate reads allowed at each call, so flipping the flag changes CanExecute
            // without making a new command.
            RelayCommand command = new RelayCommand(() => runs++, () => allowed);

            Assert.False(command.CanExecute(null));
            allowed = true;
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.Equal(1, runs);
            // Without a predicate, CanExecute returns true.
            Assert.True(new RelayCommand(() => { }).CanExecute(null));
        }

        [Fact]
        public void GenericRelayCommandPassesParameter()
        {
            string received = null;
            // CanExecute passes its parameter to the predicate: "ab" has length 2 and fails, while
            // "abc" passes.
            RelayCommand<string> command = new RelayCommand<string>(p => received = p, p => p.Length > 2);

            Assert.False(command.CanExecute("ab"));
            Assert.True(command.CanExecute("abc"));
            command.Execute("motor");
            Assert.Equal("motor", received);
            Assert.True(new RelayCommand<string>(p => { }).CanExecute("x"));
        }

        [Fact]
        public void NullDelegateThrows()
        {
            Assert.Throws<ArgumentNullException>(() => new RelayCommand(null));
            Assert.Throws<ArgumentNullException>(() => new RelayCommand<int>(null, p => true));
        }
    }
}
