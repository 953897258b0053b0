/*
 * Defines the exceptions raised around a CSComm object: one for a function that could not be
 * found, and one for a failing call status. Both override Message so the text is built when it is
 * read.
 */
namespace ElveRo.SCommWrapper
{
    public class FunctionNotFoundException : System.Exception
    {
        readonly private string m_fName;
        readonly private string m_dName;

        /// <summary>
        /// Copies api[index] and CurrentFunctionName when constructed. LoadException becomes
        /// InnerException, and the base message is null because Message is overridden to return
        /// ToString.
        /// </summary>
        public FunctionNotFoundException(CSComm api, int index) : base(null, api.LoadException)
        {
            m_dName = api[index];
            m_fName = api.CurrentFunctionName;
        }

        public override string ToString()
        {
            return System.String.Format("Function {0} not found in {1}", m_fName, m_dName);
        }
        public override string Message
        {
            get { return ToString();}
        }
    }

    public class SCommErrorException : System.Exception
    {
        readonly private string m_fName;
        readonly private enumComStatus m_comStatus;
        readonly private CSComm m_api;

        public SCommErrorException(CSComm api, string fName, int status)
        {
            m_fName = fName;
            // Any int is accepted here. A status with no named enum member keeps its numeric
            // value.
            m_comStatus = (enumComStatus)status;
            m_api = api;
        }

        public override string Message
        {
            get
            {
                try
                {
                    // If PcdMessage throws, the getter returns that exception's message instead,
                    // so reading Message or ToString does not raise from here.
                    return m_api.PcdMessage((uint)m_comStatus);
                }
                catch (System.Exception e)
                {
                    return e.Message;
                }
            }
        }
        public override string ToString()
        {
            return System.String.Format("{0}: {1}", m_fName, Message);
        }

        public enumComStatus Code { get { return m_comStatus; }}
        public bool IsNak { get { return m_comStatus == enumComStatus.PCD_NAK;}}
    }
}
