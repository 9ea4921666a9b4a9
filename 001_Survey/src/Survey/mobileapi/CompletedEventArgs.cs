/*
 * Carries the outcome of one web service call to its Completed event: the parsed result together
 * with any error. The typed subclasses fix the result type of each operation. Reading Result
 * rethrows the stored error, so handlers test Error before touching Result.
 */
using System;
using System.ComponentModel;

namespace Survey.mobileapi
{
    /// <summary>The outcome of one call of the web service: Result throws when the call failed.</summary>
    public class CompletedEventArgs<T> : AsyncCompletedEventArgs
    {
        readonly T result;

        /// <summary>
        /// Passes false for cancelled and null for user state, so only the error decides whether
        /// Result throws.
        /// </summary>
        internal CompletedEventArgs(T result, Exception error) : base(error, false, null)
        {
            this.result = result;
        }

        public T Result
        {
            get
            {
                // When Error is set, the base method throws a TargetInvocationException that wraps
                // it.
                RaiseExceptionIfNecessary();
                return result;
            }
        }
    }

    /// <summary>
    /// Each subclass fixes T for one operation: bool for the add and register calls, int for Login
    /// and Select_A_S_Unique, and string, passed on unparsed, for the two Select lists.
    /// </summary>
    public class ADD_QuestionsCompletedEventArgs : CompletedEventArgs<bool> { internal ADD_QuestionsCompletedEventArgs(bool result, Exception error) : base(result, error) { } }
    public class Add_SurveyCompletedEventArgs : CompletedEventArgs<bool> { internal Add_SurveyCompletedEventArgs(bool result, Exception error) : base(result, error) { } }
    public class LoginCompletedEventArgs : CompletedEventArgs<int> { internal LoginCompletedEventArgs(int result, Exception error) : base(result, error) { } }
    public class RegisterCompletedEventArgs : CompletedEventArgs<bool> { internal RegisterCompletedEventArgs(bool result, Exception error) : base(result, error) { } }
    public class Select_A_S_UniqueCompletedEventArgs : CompletedEventArgs<int> { internal Select_A_S_UniqueCompletedEventArgs(int result, Exception error) : base(result, error) { } }
    public class Select_QuestionsCompletedEventArgs : CompletedEventArgs<string> { internal Select_QuestionsCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class Select_SurveyCompletedEventArgs : CompletedEventArgs<string> { internal Select_SurveyCompletedEventArgs(string result, Exception error) : base(result, error) { } }
}
