using System;

#if SILVERLIGHT
namespace Sparkle.Lib.Attributes
{
#else
namespace DraraLix.Attributes
{
#endif

    [AttributeUsage(AttributeTargets.Class,Inherited=false,AllowMultiple=true)]
    public class LookupAttribute : Attribute
    {
         private readonly string _serviceName;
        private readonly string _methodName;
        private readonly LookupServiceType _serviceType;

        public LookupAttribute(LookupServiceType serviceType, string serviceName, string methodName)
        {
            _serviceName = serviceName;
            _methodName = methodName;
            _serviceType = serviceType;
        }

        public string ServiceName
        {
            get { return _serviceName; }
        }

        public string MethodName
        {
            get { return _methodName; }
        }

      

        public LookupServiceType ServiceType
        {
            get { return _serviceType; }
        }
    }

    public enum LookupServiceType
    {
        StaticMethod,
       WebService,

    }
}
