/*
 * Wraps the generated calculator service proxy so callers get results, or null, instead of WCF
 * channel errors. Construction first tries to start the local Windows service and then builds a
 * proxy whose channel factory reports faults back here. Each call rebuilds the proxy if an earlier
 * failure dropped it. On fault, communication or timeout errors the call closes or aborts the
 * channel, logs, and returns null; any other error gets the same cleanup and is rethrown. Dispose
 * closes the current proxy once.
 */
using System.Collections.Generic;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Represents the service to wrap Calculator Services
    /// </summary>
    public class ServiceAccess : IServiceAccess, System.IDisposable
    {
        /// <summary>
        /// Name of the Windows service that the service controller looks up and starts.
        /// </summary>
        private const string CALCULATOR_SERVICENAME = "Calculator Services";
        /// <summary>
        /// Set to null after any failed call; the next call then creates a new proxy before using
        /// it.
        /// </summary>
        private Talrelor.ColumnCalculator.UI.CalculatorServiceRef.CalculatorServiceClient client;
        private bool disposed;
        // ************************************************************* 
        // public  methods
        // *************************************************************

        /// <summary>
        /// Instantiate an object to wrap Calculator Service
        /// </summary>
        internal ServiceAccess()
        {
            // Runs before the proxy is created, so the service has had up to ten seconds to reach
            // Running before the first call.
            this.EnsureServiceStarted();
            this.CreateClient();
        }
        private void EnsureServiceStarted()
        {
            // Any error here, including a wait that runs past the ten seconds, is only logged, so
            // construction still goes on and the first call may then fail.
            try
            {
                using (var serviceController = new System.ServiceProcess.ServiceController(CALCULATOR_SERVICENAME))
                {
                    if (serviceController.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        serviceController.Start();
                    }
                    // Also runs when the service was already running, where it returns at once.
                    serviceController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, System.TimeSpan.FromSeconds(10));
                }
            }
            catch (System.Exception exception)
            {
                Logger.Error(exception, "ServiceAccess::EnsureServiceStarted - Failed to Start Service");
            }
        }
        private void CreateClient()
        {
            this.client = new Talrelor.ColumnCalculator.UI.CalculatorServiceRef.CalculatorServiceClient();
            // A fault on the channel factory calls CleanupProxy on whatever proxy is current at
            // that moment.
            this.client.ChannelFactory.Faulted += this.ChannelFactory_Faulted;
        }

        /// <summary>
        /// Calculate using service
        /// </summary>
        Talrelor.ColumnCalculator.UI.CalculatorServiceRef.Results IServiceAccess.DoCalculate(
                bool isGradient, Talrelor.ColumnCalculator.UI.CalculatorServiceRef.OriginalSeparation original, Talrelor.ColumnCalculator.UI.CalculatorServiceRef.TargetSeparation target)
        {
            Talrelor.ColumnCalculator.UI.CalculatorServiceRef.Results results = null;
            try
            {
                // Rebuilds the proxy that an earlier failed call cleared.
                if (this.client == null)
                {
                    this.CreateClient();
                }
                results = this.client.Calculate(isGradient, original, target);
            }
            catch (System.ServiceModel.FaultException exception)
            {
                // The channel is closed or aborted before the field is cleared, so the broken
                // proxy is not used again.
                ServiceAccess.CloseOrAbortServiceChannel(this.client);
                this.client = null;
                Logger.Error(exception, "ServiceAccess::DoCalculate - fault exception");
            }
            catch (System.ServiceModel.CommunicationException exception)
            {
                ServiceAccess.CloseOrAbortServiceChannel(this.client);
                this.client = null;
                Logger.Error(exception, "ServiceAccess::DoCalculate - communication exception");
            }
            catch (System.TimeoutException exception)
            {
                ServiceAccess.CloseOrAbortServiceChannel(this.client);
                this.client = null;
                Logger.Error(exception, "ServiceAccess::DoCalculate - Timeout");
            }
            catch (System.Exception exception)
            {
                ServiceAccess.CloseOrAbortServiceChannel(this.client);
                this.client = null;
                Logger.Error(exception, "ServiceAccess::DoCalculate");
                throw;
            }
            // Null when one of the three handled exceptions was caught.
            return results;
        }

        /// <summary>
        /// Get Known Solvents using service
        /// </summary>
        public System.Collections.Generic.List<string> GetKnownSolvents()
        {
            System.Collections.Generic.List<string> knownSolvents = null;
            try
            {
                // Same lazy rebuild and error handling as DoCalculate, so a handled failure
                // returns null instead of a list.
                if (this.client == null)
                {
                    this.CreateClient();
                }
                knownSolvents = this.client.GetKnownSolvents();
            }
            catch (System.ServiceModel.FaultException exception)
            {
                ServiceAccess.CloseOrAbortServiceChannel(this.client);
                this.client = null;
                Logger.Error(exception, "ServiceAccess::GetKnownSolvents - fault exception");
            }
            catch (System.ServiceModel.CommunicationException exception)
            {
                ServiceAccess.CloseOrAbortServiceChannel(this.client);
                this.client = null;
                Logger.Error(exception, "ServiceAccess::GetKnownSolvents - communication exception");
            }
            catch (System.TimeoutException exception)
            {
                ServiceAccess.CloseOrAbortServiceChannel(this.client);
                this.client = null;
                Logger.Error(exception, "ServiceAccess::GetKnownSolvents - Timeout");
            }
            catch (System.Exception exception)
            {
                ServiceAccess.CloseOrAbortServiceChannel(this.client);
                this.client = null;
                Logger.Error(exception, "ServiceAccess::GetKnownSolvents");
                throw;
            }
            return knownSolvents;
        }

        // ************************************************************* 
        // private methods
        // *************************************************************

        /// <summary>
        /// Clean up proxy
        /// </summary>
        private void ChannelFactory_Faulted(object sender, System.EventArgs e)
        {
             this.CleanupProxy();
        }
        /// <summary>
        /// Clean up proxy 
        /// </summary>
        private void CleanupProxy()
        {
            try
            {
                // Removes the handler before closing, so events from this proxy no longer reach
                // this object. The field itself is left set.
                if ( this.client !=null )
                {
                    this.client.ChannelFactory.Faulted -= this.ChannelFactory_Faulted;
                    // Close is skipped on a faulted channel, because a faulted channel can only be
                    // aborted.
                    if (this.client.State != System.ServiceModel.CommunicationState.Faulted)
                    {
                        this.client.Close();
                    }
                }
            }
            finally
            {
                // Aborts whenever Close was skipped or did not reach Closed, including when Close
                // threw. An exception from Close still propagates after this block.
                if ( this.client !=null  && this.client.State != System.ServiceModel.CommunicationState.Closed)
                {
                    this.client.Abort();
                }
            }
        }
        private static void CloseOrAbortServiceChannel(
            System.ServiceModel.ICommunicationObject communicationObject)
        {
            bool succeeded = false;
            // A null or already closed channel needs no work.
            if ((communicationObject == null)
                || (communicationObject.State == System.ServiceModel.CommunicationState.Closed))
            {
                return;
            }
            try
            {

                // A faulted channel is not closed, so succeeded stays false and the finally block
                // aborts it.
                if (communicationObject.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    communicationObject.Close();
                    succeeded = true;
                }
            }
            catch (System.ServiceModel.CommunicationException exception)
            {
                // Communication and timeout errors during Close are logged and not rethrown. The
                // abort in finally then frees the channel.
                Logger.Error(exception, "ServiceAccess::CloseOrAbortServiceChannel");
            }
            catch (System.TimeoutException exception)
            {
                Logger.Error(exception, "ServiceAccess::CloseOrAbortServiceChannel");
            }
            catch (System.Exception exception)
            {
                Logger.Error(exception, "ServiceAccess::CloseOrAbortServiceChannel");
                // Any other error is rethrown after the finally block has aborted the channel.
                // When this runs inside a catch in DoCalculate or GetKnownSolvents, it replaces
                // the error that was being handled there.
                throw;
            }
            finally
            {
                if (!succeeded)
                {
                    ServiceAccess.AbortServiceChannel(communicationObject);
                }
            }
        }
        private static void AbortServiceChannel(
            System.ServiceModel.ICommunicationObject communicationObject)
        {
            try
            {
                // Errors from Abort are logged and swallowed, so cleanup never throws from here.
                communicationObject.Abort();
            }
            catch (System.Exception exception)
            {
                Logger.Error(exception, "ServiceAccess::AbortServiceChannel");
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
			System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed and unmanaged resources.
                if (disposing)
                {
                    // The flag is set only after CleanupProxy returns. If cleanup throws, a later
                    // Dispose call tries again.
                    this.CleanupProxy();
                    this.disposed = true;
                    // Note disposing has been done.
                }
            }
        }
        #endregion
    }
}
