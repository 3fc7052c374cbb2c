using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GarriRex.WCFUtils
{
    public class CustomNamedPipeBinding : CustomBinding
    {
       
        NetNamedPipeBinding netNamedElement = new NetNamedPipeBinding();   
        
        public override string Scheme
        {
            get { return netNamedElement.Scheme;  }
        }

        public override BindingElementCollection CreateBindingElements()
        {
            BindingElementCollection bindingElements = new BindingElementCollection();

            // customize our own NetNamedPipeBinding to use custom binding element
            // to accept caller with elevated admin privilege

            foreach(BindingElement el in netNamedElement.CreateBindingElements())
            {
                // all other binding elements than TransportBindingElement are not needed to be modified,
                // therefore, added to new customized NetNamedPipeBinding directly
                switch( el)
                {
                    case TransportBindingElement transportElement:
                        // replace the transport binding element in a customized binding objec,
                        // so it will be able to handle the caller with elevated admin privilege
                        bindingElements.Add(new NetNamedPipeSecurityExtensionsBindingElement());
                        break;
                    default:
                        bindingElements.Add(el);
                        break;
                }
            }            
            return bindingElements;
        }
    }
}
