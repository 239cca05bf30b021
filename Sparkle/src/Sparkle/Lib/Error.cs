/*
 * Pairs a meta name with error text and gathers such errors in a collection.
 */
namespace Sparkle.Lib
{
    public class Error
    {
        public string MetaName { get; set; }
        public string ErrorText { get; set; }
    }
    public class ErrorCollection : System.Collections.ObjectModel.Collection<Error>
    { 
    }
}
