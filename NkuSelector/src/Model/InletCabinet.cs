namespace NkuSelector.Model
{
    using System;

    /// <summary>
    /// Activation module or electrical cabinet designed for the input of switchboard/distributor
    /// </summary>
    public class InletCabinet : Cabinet
    {
        public override int ActiModulesNumber
        {
            get
            {
                if (!Frame.Name.StartsWith("Pragma"))
                    return base.ActiModulesNumber;

                // These two frames report one full row whatever the rail data says.
                if (Frame.Name.Equals("Pragma 2x13"))
                    return 13;
                if (Frame.Name.Equals("Pragma 2x18"))
                    return 18;

                var nativeNumber = base.ActiModulesNumber;
                return (nativeNumber <= 0 ? 4 : nativeNumber) - 4;
            }
        }
        /// <summary>
        /// Input terminal of switchboard/distributor
        /// </summary>
        public int InputId { get; set; }

        /// <summary>
        /// Input terminal type
        /// </summary>
        public virtual Input Input { get; set; }

        /// <summary>
        /// Indicated whether the enclosure is a superposition of 2 terminal modules
        /// </summary>
        public bool? IsDoubleSections { get; set; }
    }
}
