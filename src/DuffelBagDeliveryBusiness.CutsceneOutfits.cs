/*
 * Captures and restores a ped's clothing across component slots 0 to 11, so one ped's outfit can
 * be copied onto another ped. Each SetPedOutfitCutscene_MPn method reads the drawable and texture
 * index of each slot and stores them as "slot_drawable_texture" strings in the array for its
 * number: CutscenePed2Comp, CutscenePed3Comp or CutscenePed4Comp. Each GetPedOutfitCutscene_MPn
 * method parses the array with the same number and applies the values to a ped with
 * SET_PED_COMPONENT_VARIATION. A Get call restores usable data only after the Set call for the
 * same tag has filled that array. Every method does nothing unless its MP argument exactly matches
 * its own tag.
 */
using GTA;
using GTA.Native;
using NativeUI;
using System;

namespace DuffelBagDeliveryBusiness
{
    public partial class DuffelBagDeliveryBusiness : Script
    {
        /// <summary>
        /// Snapshots the given ped's look into CutscenePed2Comp, overwriting entries 0 to 11. The
        /// array needs at least twelve slots, or writing index 11 throws IndexOutOfRangeException.
        /// The ped passed here is only read, and GetPedOutfitCutscene_MP2 later applies what is
        /// stored.
        /// </summary>
        public void SetPedOutfitCutscene_MP2(string MP, Ped NonCutscene)
        {
            // string.Equals compares ordinally and is case-sensitive, so "mp_2" or "MP_3" leaves
            // the array untouched, and a null MP throws NullReferenceException. Callers can
            // therefore invoke every MPn variant with one tag, and only the matching one acts.
            if (MP.Equals("MP_2"))
            {
                // Each entry joins the slot number, drawable index and texture index with
                // underscores. For example, drawable 4 with texture 1 in slot 0 becomes "0_4_1".
                // The drawable and texture come from two separate native calls made on this line.
                CutscenePed2Comp[0] = "0_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 0).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 0).ToString();
                CutscenePed2Comp[1] = "1_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 1).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 1).ToString();
                CutscenePed2Comp[2] = "2_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 2).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 2).ToString();
                CutscenePed2Comp[3] = "3_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 3).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 3).ToString();
                CutscenePed2Comp[4] = "4_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 4).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 4).ToString();
                CutscenePed2Comp[5] = "5_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 5).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 5).ToString();
                CutscenePed2Comp[6] = "6_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 6).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 6).ToString();
                CutscenePed2Comp[7] = "7_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 7).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 7).ToString();
                CutscenePed2Comp[8] = "8_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 8).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 8).ToString();
                CutscenePed2Comp[9] = "9_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 9).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 9).ToString();
                CutscenePed2Comp[10] = "10_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 10).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 10).ToString();
                // Slot 11 is the last one captured; no slot above 11 is read here or restored by
                // the matching Get method.
                CutscenePed2Comp[11] = "11_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 11).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 11).ToString();
            }
        }
        /// <summary>
        /// Applies the outfit stored in CutscenePed2Comp to the given ped, reversing
        /// SetPedOutfitCutscene_MP2. Each entry from 0 to 11 must hold at least three
        /// underscore-separated integer pieces. A null entry throws NullReferenceException at
        /// Split, and a non-numeric piece makes int.Parse throw FormatException, after the lower
        /// slots have already been changed.
        /// </summary>
        public void GetPedOutfitCutscene_MP2(string MP, Ped NonCutscene)
        {
            // Uses the same exact-match guard as the capture method, so a restore called with a
            // different tag leaves the ped unchanged.
            if (MP.Equals("MP_2"))
            {
                // Split yields the slot, drawable and texture pieces. m[0] is never read, because
                // the component id given to the native is the literal slot number. A stored
                // "0_15_2" gives m = ["0","15","2"], so slot 0 gets drawable 15 and texture 2.
                string[] m = CutscenePed2Comp[0].Split('_');
                // The native takes ped, component id, drawable, texture and palette. The palette
                // argument is a fixed 1 in every call, because the stored strings carry only
                // drawable and texture.
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 0, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[1].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 1, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[2].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 2, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[3].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 3, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[4].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 4, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[5].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 5, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[6].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 6, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[7].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 7, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[8].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 8, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[9].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 9, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[10].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 10, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed2Comp[11].Split('_');
                // Slots are applied in ascending order. If a parse fails partway, the lower slots
                // are already updated and the higher ones keep their previous values.
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 11, int.Parse(m[1]), int.Parse(m[2]), 1);
            }
        }
        /// <summary>
        /// Captures components 0 to 11 into CutscenePed3Comp in the same string form as the MP_2
        /// capture, so GetPedOutfitCutscene_MP3 can parse it. Each tag has its own array, so
        /// capturing under one tag never disturbs an outfit stored under another.
        /// </summary>
        public void SetPedOutfitCutscene_MP3(string MP, Ped NonCutscene)
        {
            // Acts only for the exact tag "MP_3". Any other value, including one that differs only
            // in case, returns without touching CutscenePed3Comp.
            if (MP.Equals("MP_3"))
            {
                // A slot with drawable 0 and texture 0 stores "0_0_0", which still splits into
                // three pieces, so zero values round-trip with no special handling.
                CutscenePed3Comp[0] = "0_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 0).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 0).ToString();
                CutscenePed3Comp[1] = "1_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 1).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 1).ToString();
                CutscenePed3Comp[2] = "2_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 2).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 2).ToString();
                CutscenePed3Comp[3] = "3_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 3).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 3).ToString();
                CutscenePed3Comp[4] = "4_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 4).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 4).ToString();
                CutscenePed3Comp[5] = "5_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 5).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 5).ToString();
                CutscenePed3Comp[6] = "6_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 6).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 6).ToString();
                CutscenePed3Comp[7] = "7_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 7).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 7).ToString();
                CutscenePed3Comp[8] = "8_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 8).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 8).ToString();
                CutscenePed3Comp[9] = "9_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 9).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 9).ToString();
                CutscenePed3Comp[10] = "10_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 10).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 10).ToString();
                // Entry 11 has the two-digit prefix "11_". The prefix length does not matter on
                // restore, because the parser picks pieces by position after Split.
                CutscenePed3Comp[11] = "11_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 11).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 11).ToString();
            }
        }
        /// <summary>
        /// Restores the outfit held in CutscenePed3Comp onto the given ped, which need not be the
        /// ped it was captured from. Every entry from 0 to 11 must hold a parsable three-piece
        /// string, so this must run after SetPedOutfitCutscene_MP3.
        /// </summary>
        public void GetPedOutfitCutscene_MP3(string MP, Ped NonCutscene)
        {
            // Case-sensitive exact tag check; a null MP throws NullReferenceException.
            if (MP.Equals("MP_3"))
            {
                // The one array m is reused for every slot; each Split replaces it before the next
                // native call reads m[1] and m[2].
                string[] m = CutscenePed3Comp[0].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 0, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[1].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 1, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[2].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 2, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[3].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 3, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[4].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 4, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[5].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 5, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[6].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 6, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[7].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 7, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[8].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 8, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[9].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 9, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[10].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 10, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed3Comp[11].Split('_');
                // If an entry has fewer than three pieces, for example a bare "11", reading m[2]
                // throws IndexOutOfRangeException before this call runs.
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 11, int.Parse(m[1]), int.Parse(m[2]), 1);
            }
        }
        /// <summary>
        /// Captures components 0 to 11 of the given ped into CutscenePed4Comp in the same string
        /// form as the other capture methods, overwriting any outfit that array held.
        /// </summary>
        public void SetPedOutfitCutscene_MP4(string MP, Ped NonCutscene)
        {
            if (MP.Equals("MP_4"))
            {
                // Whatever integer each native returns is stored as text without a range check. A
                // negative value such as -1 keeps its minus sign, and int.Parse accepts it when
                // parsed back.
                CutscenePed4Comp[0] = "0_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 0).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 0).ToString();
                CutscenePed4Comp[1] = "1_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 1).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 1).ToString();
                CutscenePed4Comp[2] = "2_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 2).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 2).ToString();
                CutscenePed4Comp[3] = "3_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 3).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 3).ToString();
                CutscenePed4Comp[4] = "4_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 4).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 4).ToString();
                CutscenePed4Comp[5] = "5_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 5).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 5).ToString();
                CutscenePed4Comp[6] = "6_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 6).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 6).ToString();
                CutscenePed4Comp[7] = "7_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 7).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 7).ToString();
                CutscenePed4Comp[8] = "8_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 8).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 8).ToString();
                CutscenePed4Comp[9] = "9_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 9).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 9).ToString();
                CutscenePed4Comp[10] = "10_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 10).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 10).ToString();
                CutscenePed4Comp[11] = "11_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 11).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 11).ToString();
            }
        }
    }
}
