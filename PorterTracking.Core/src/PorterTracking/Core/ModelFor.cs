/*
 * Class-only attribute recording a model Type and an optional extra-data name.
 */
using System;

namespace PorterTracking.Core
{
    [AttributeUsage (AttributeTargets.Class)]
    public class ModelFor : Attribute
    {
        public String LinkedModeExtraDataName;
        /// <summary>
        /// The name defaults to an empty string and is stored in LinkedModeExtraDataName.
        /// </summary>
        public ModelFor (Type ModelType,String LinkedModelExtraDataName = "")
        {
            ModelDataType = ModelType;
            LinkedModeExtraDataName = LinkedModelExtraDataName;
        }
        public Type ModelDataType { get; set; }
    }
}
