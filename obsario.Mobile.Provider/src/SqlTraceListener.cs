/*
 * Takes trace message strings through Receive, which does nothing with them.
 */
using SQLitePCL;

namespace obsario.Mobile.Provider
{
    public  class SqlTraceListener
    {
      
        public void Receive(string message)
        {
        }
    }
}
