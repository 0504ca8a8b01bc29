/*
 * Lists the two validation actions, Recall and Reject.
 */
namespace obsario.Manager
{
    public enum ValidationAction
    {
        Recall,
        Reject
    }
}
