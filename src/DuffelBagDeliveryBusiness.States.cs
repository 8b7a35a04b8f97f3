/*
 * Declares two private enums nested in the script class: one names the ordered steps of the
 * small-bag and sell missions, the other the wider business progress.
 */
using System.Media;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;

namespace DuffelBagDeliveryBusiness
{
    public partial class DuffelBagDeliveryBusiness : Script
    {
        /// <summary>
        /// Members after NotStarted take consecutive integers in listed order, so SellMissionStart3
        /// is 27, and inserting or reordering members shifts every later value.
        /// </summary>
        private enum SmallBagState
        {
            /// <summary>
            /// Being 0, NotStarted is the value an unassigned field of this type holds.
            /// </summary>
            NotStarted = 0,
            SmallBagMissionStart1,
            SmallBagMission1,
            SmallBagMission1_MR1,
            SmallBagMission1_MR2,
            SmallBagMissionDelivery,
            SmallBagMissionStart2,
            SmallBagMission2,
            SmallBagMission2_APT1,
            SmallBagMission2_APT2,
            SmallBagMissionStart3,
            SmallBagMission3,
            SmallBagMission3_IAA1,
            SmallBagMission3_IAA2,
            SmallBagMission3_IAA3,
            SmallBagMissionStart4,
            SmallBagMission4,
            SmallBagMission4_DIX1,
            SmallBagMission4_DIX2,
            SmallBagMission4_DIX3,
            SmallBagMissionStart5,
            SellMissionStart1,
            SellMission1_VAN1,
            SellMission1_VAN2,
            SellMission1_VAN_Delivered,
            SellMissionStart2,
            SellMission2_BAG1,
            SellMissionStart3
        }

        private enum missionState
        {
            /// <summary>
            /// BusinessBought is 0, the default; playerwanted is 5.
            /// </summary>
            BusinessBought = 0,
            BusinessSetup,
            SmallBag1,
            SmallBagSell,
            BusinessSetupDone,
            playerwanted
        }
    }
}
