// Stand-in for GTA.Native of the game's script host (ScriptHookVDotNet, v2 API). The natives listed in
// shared/host.md have an effect here; every other one does nothing and gives its type's default.
using System;
using System.Collections.Generic;
using System.Text;

namespace GTA.Native
{
    public class InputArgument
    {
        internal object Value;

        internal InputArgument(object value)
        {
            Value = value;
        }

        public static implicit operator InputArgument(int value) { return new InputArgument(value); }
        public static implicit operator InputArgument(float value) { return new InputArgument(value); }
        public static implicit operator InputArgument(bool value) { return new InputArgument(value); }
        public static implicit operator InputArgument(string value) { return new InputArgument(value); }
        public static implicit operator InputArgument(Entity value) { return new InputArgument(value); }
        public static implicit operator InputArgument(Player value) { return new InputArgument(value); }
    }

    public class OutputArgument : InputArgument
    {
        public OutputArgument() : base(null)
        {
        }

        /// <summary>What the native put there; the default where it put nothing.</summary>
        public T GetResult<T>()
        {
            // No native in Invoke writes into an output argument, so every call gives default(T)
            // here; the script host returns what the game wrote.
            return Value == null ? default(T) : (T)Value;
        }
    }

    public static class Function
    {
        const int PlayerGroup = 1;
        static readonly HashSet<string> animDicts = new HashSet<string>();
        static readonly StringBuilder helpText = new StringBuilder();
        static string cutscene;
        static bool cutscenePlaying;

        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            Invoke(hash, arguments);
        }

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
        {
            object result = Invoke(hash, arguments);
            return result == null ? default(T) : (T)result;
        }

        internal static void Reset()
        {
            animDicts.Clear();
            helpText.Clear();
            cutscene = null;
            cutscenePlaying = false;
        }

        /// <summary>A cutscene lasts to the end of the frame in which it started.</summary>
        internal static void EndFrame()
        {
            if (cutscenePlaying)
            {
                StopCutscene();
            }
        }

        static void StopCutscene()
        {
            cutscenePlaying = false;
            cutscene = null;
        }

        static object Invoke(Hash hash, InputArgument[] arguments)
        {
            Func<int, object> arg = index => arguments[index].Value;
            switch (hash)
            {
                case Hash.GET_HASH_KEY:
                    return Game.GenerateHash((string)arg(0));
                // A dictionary counts as loaded as soon as it is requested, in the same frame; the
                // game streams it in over later frames.
                case Hash.REQUEST_ANIM_DICT:
                    animDicts.Add((string)arg(0));
                    return null;
                case Hash.HAS_ANIM_DICT_LOADED:
                    return animDicts.Contains((string)arg(0));
                case Hash.SET_PED_COMPONENT_VARIATION:
                    ((Ped)arg(0)).Components[(int)arg(1)] = new[] { (int)arg(2), (int)arg(3) };
                    return null;
                case Hash.GET_PED_DRAWABLE_VARIATION:
                case Hash.GET_PED_TEXTURE_VARIATION:
                    int[] component;
                    if (!((Ped)arg(0)).Components.TryGetValue((int)arg(1), out component))
                    {
                        return 0;
                    }
                    return hash == Hash.GET_PED_DRAWABLE_VARIATION ? component[0] : component[1];
                // The cutscene counts as loaded right after this request, unlike in the game,
                // where loading takes time.
                case Hash.REQUEST_CUTSCENE:
                    cutscene = (string)arg(0);
                    return null;
                case Hash.HAS_CUTSCENE_LOADED:
                    return cutscene != null;
                case Hash.START_CUTSCENE:
                case Hash.START_CUTSCENE_AT_COORDS:
                    if (cutscene != null && !cutscenePlaying)
                    {
                        cutscenePlaying = true;
                        Host.Print("cutscene", cutscene);
                    }
                    return null;
                case Hash.IS_CUTSCENE_PLAYING:
                    return cutscenePlaying;
                case Hash.HAS_CUTSCENE_FINISHED:
                    return !cutscenePlaying;
                case Hash.STOP_CUTSCENE:
                    StopCutscene();
                    return null;
                // Only the player's own ped gives a group here, the fixed value 1; every other ped
                // gives 0.
                case Hash.GET_PED_GROUP_INDEX:
                    return arg(0) == Game.Player.Character ? PlayerGroup : 0;
                case Hash.GET_PLAYER_GROUP:
                    return arg(0) == Game.Player ? PlayerGroup : 0;
                case Hash.SET_PED_AS_GROUP_MEMBER:
                    ((Ped)arg(0)).InPlayerGroup = (int)arg(1) == PlayerGroup;
                    return null;
                case Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP:
                    helpText.Clear();
                    return null;
                case Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME:
                    helpText.Append((string)arg(0));
                    return null;
                case Hash.END_TEXT_COMMAND_DISPLAY_HELP:
                    Host.Print("help", helpText.ToString());
                    return null;
            }
            return null;
        }
    }
}
