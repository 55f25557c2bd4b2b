namespace Talrelor.ColumnCalculator.Services
{
    using System.ServiceModel;
    using System.ServiceProcess;

    /// <summary>
    /// The Windows service "Calculator Services" that the client starts. It hosts CalculatorService
    /// on the endpoint in App.config.
    /// </summary>
    public class CalculatorWindowsService : ServiceBase
    {
        public const string SERVICENAME = "Calculator Services";

        private ServiceHost host;

        public CalculatorWindowsService()
        {
            this.ServiceName = SERVICENAME;
        }

        public static void Main()
        {
            ServiceBase.Run(new CalculatorWindowsService());
        }

        protected override void OnStart(string[] args)
        {
            this.host = new ServiceHost(typeof(CalculatorService));
            this.host.Open();
        }

        protected override void OnStop()
        {
            if (this.host != null)
            {
                this.host.Close();
                this.host = null;
            }
        }
    }
}
