// Stand-in for the enums of the game's script host (ScriptHookVDotNet, v2 API) that the script names. The model,
// weapon and native values are the game's, from shared/natives.tsv; the other members are only names.
namespace GTA
{
    public enum PedHash
    {
        FreemodeMale01 = 1885233650,
        Cop01SMY = 1581098148,
    }

    public enum VehicleHash
    {
        Akuma = 1672195559,
    }

    public enum WeaponHash
    {
        CarbineRifleMk2 = -86904375,
        SpecialCarbine = -1063057011,
        MicroSMG = 324215364,
    }

    public enum Control
    {
        Attack,
        Context,
        FrontendAccept,
        FrontendCancel,
        FrontendDown,
        FrontendUp,
        VehicleHandbrake
    }

    public enum BlipSprite
    {
        Standard = 1,
        Enemy,
        PersonalVehicleCar
    }

    public enum BlipColor
    {
        Red = 1,
        Green,
        Blue
    }

    /// <summary>
    /// These members are numbered 1 to 6 here, and GetBoneIndex returns that number; the script
    /// host's members carry the game's bone ids.
    /// </summary>
    public enum Bone
    {
        SKEL_Spine_Root = 1,
        SKEL_L_Hand,
        SKEL_R_Hand,
        IK_L_Hand,
        IK_R_Hand,
        PH_R_Hand
    }

    public enum VehicleSeat
    {
        Driver = -1,
        Passenger = 0,
        LeftRear = 1
    }

    public enum VehicleDoor
    {
        BackLeftDoor = 2,
        BackRightDoor = 3
    }

    public enum MarkerType
    {
        VerticalCylinder = 1
    }

    public enum PickupType
    {
        CustomScript = 1
    }

    public enum Relationship
    {
        Hate = 1,
        Neutral
    }

    /// <summary>
    /// AvoidTrafficExtremely is 1 here but 6 in the script host, so the number passed to a driving
    /// task after a cast differs.
    /// </summary>
    public enum DrivingStyle
    {
        AvoidTrafficExtremely = 1
    }

    public enum Font
    {
        ChaletLondon,
        Pricedown
    }
}

namespace GTA.Native
{
    public enum Hash : ulong
    {
        ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME = 0x6C188BE134E074AA,
        ATTACH_ENTITY_TO_ENTITY = 0x6B9BBD38AB0796DF,
        BEGIN_TEXT_COMMAND_DISPLAY_HELP = 0x8509B634FBE7DA11,
        CLEAR_ALL_HELP_MESSAGES = 0x6178F68A87A4D3A0,
        CREATE_SYNCHRONIZED_SCENE = 0x8C18E0F9080ADD73,
        DISPLAY_HUD = 0xA6294919E56FF02A,
        DISPLAY_RADAR = 0xA0EBB943C300E693,
        END_TEXT_COMMAND_DISPLAY_HELP = 0x238FFE5C7B0498A6,
        FORCE_ENTITY_AI_AND_ANIMATION_UPDATE = 0x40FDEDB72F8293B2,
        GET_HASH_KEY = 0xD24D37CC275948CC,
        GET_NTH_CLOSEST_VEHICLE_NODE_ID = 0x22D7275A79FE8215,
        GET_PED_DRAWABLE_VARIATION = 0x67F3780DD425D4FC,
        GET_PED_GROUP_INDEX = 0xF162E133B4E7A675,
        GET_PED_TEXTURE_VARIATION = 0x04A355E041E004E6,
        GET_PLAYER_GROUP = 0x0D127585F77030AF,
        GET_VEHICLE_MODEL_NUMBER_OF_SEATS = 0x2AD93716F184EDA4,
        GET_VEHICLE_NODE_IS_SWITCHED_OFF = 0x4F5070AA58F69279,
        GET_VEHICLE_NODE_PROPERTIES = 0x0568566ACBB5DEDC,
        HAS_ANIM_DICT_LOADED = 0xD031A9162D01088C,
        HAS_CUTSCENE_FINISHED = 0x7C0A893088881D57,
        HAS_CUTSCENE_LOADED = 0xC59F528E9AB9F339,
        IS_CUTSCENE_PLAYING = 0xD3C2E180A40F031E,
        IS_ENTITY_PLAYING_ANIM = 0x1F0B79228E461EC9,
        PLAY_SYNCHRONIZED_ENTITY_ANIM = 0xC77720A12FE14A86,
        REGISTER_ENTITY_FOR_CUTSCENE = 0xE40C1C56DF95C2E8,
        REQUEST_ANIM_DICT = 0xD3BD40951412FEF6,
        REQUEST_CUTSCENE = 0x7A86743F475D9E09,
        SET_AUDIO_FLAG = 0xB9EFD5C25018725A,
        SET_PED_AS_GROUP_MEMBER = 0x9F3480FE65DB31B5,
        SET_PED_COMBAT_ABILITY = 0xC7622C0D36B2FDA8,
        SET_PED_COMBAT_MOVEMENT = 0x4D9CA1009AFBD057,
        SET_PED_COMPONENT_VARIATION = 0x262B14F48D29DE80,
        SET_PED_NEVER_LEAVES_GROUP = 0x3DBFC55D5C9BB447,
        SET_PED_PROP_INDEX = 0x93376B65A266EB5F,
        START_CUTSCENE = 0x186D5CB5E7B0FF7B,
        START_CUTSCENE_AT_COORDS = 0x1C9ADDA3244A1FBF,
        STOP_CUTSCENE = 0xC7272775B4DC786E,
        TASK_SYNCHRONIZED_SCENE = 0xEEA929141F699854,
        TRIGGER_MUSIC_EVENT = 0x706D57B0F50DA710,
    }
}
