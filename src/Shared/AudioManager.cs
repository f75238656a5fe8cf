/*
 * Keeps two static registries of preloaded audio keyed by alias: one SoundEffectInstance per
 * effect and one Song per music track. LoadSounds and LoadMusic must run with a ContentManager
 * before play calls take effect, because the play and stop methods skip any alias that is not
 * registered. Effects are gated by MainPage.settingArray[0] and music by settingArray[1], where a
 * value of 0 lets them play. The PlaySound overloads that take a loop flag skip that gate. Several
 * aliases share one asset so that copies of an effect can overlap.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Shared
{
    public class AudioManager
    {
        // the sound effects themselves
        private static readonly string soundAssetLocation = "Sound/";
        /// <summary>
        /// Each alias holds a single instance, and one instance plays only one copy at a time.
        /// Layering the same effect therefore needs distinct aliases.
        /// </summary>
        public static Dictionary<string, SoundEffectInstance> soundBank = new Dictionary<string, SoundEffectInstance>();
        public static Dictionary<string, Song> musicBank = new Dictionary<string, Song>();

        /// <summary>
        /// The singleton exists only for the string indexer; every other member is static.
        /// </summary>
        private static AudioManager audioManager = new AudioManager();

        public static AudioManager Instance
        {
            get { return audioManager; }
        }

        /// <summary>
        /// Loads from the Sound/ content folder and creates a new instance on each call. For a
        /// duplicate alias, the first registration is kept and the new instance is dropped, so
        /// reloading never replaces a sound.
        /// </summary>
        public static void LoadSound(string contentName, string alias, ContentManager contentManager)
        {
            SoundEffectInstance newSound = contentManager.Load<SoundEffect>(soundAssetLocation + contentName).CreateInstance();
            if (!soundBank.ContainsKey(alias))
            {
                soundBank.Add(alias, newSound);
            }
        }

        public static void LoadSong(string contentName, string alias, ContentManager contentManager)
        {
            Song newSong = contentManager.Load<Song>(soundAssetLocation + contentName);
            if (!musicBank.ContainsKey(alias))
            {
                musicBank.Add(alias, newSong);
            }
        }

        /// <summary>
        /// Groups such as match1 to match3 load one asset under numbered aliases. AudioEffect plays
        /// these as its name plus 1 up to its maximum, so the number of aliases caps how many
        /// copies can sound at once.
        /// </summary>
        public static void LoadSounds(ContentManager contentManager)
        {
            LoadSound("click", "click", contentManager);
			LoadSound("match", "match1", contentManager);
			LoadSound("match", "match2", contentManager);
			LoadSound("match", "match3", contentManager);
			LoadSound("TNT", "TNT1", contentManager);
			LoadSound("TNT", "TNT2", contentManager);
			LoadSound("TNT", "TNT3", contentManager);
			LoadSound("star_earn", "star_earn", contentManager);
			LoadSound("TNTBig", "TNTBig", contentManager);
			LoadSound("pet_collect", "pet1", contentManager);
			LoadSound("pet_collect", "pet2", contentManager);
			LoadSound("pet_collect", "pet3", contentManager);
			LoadSound("rocket", "rocket", contentManager);
            
			LoadSound("sound_tool_same", "sound_tool_same", contentManager);
			LoadSound("MagnetShoot", "MagnetShoot", contentManager);
			LoadSound("Missle", "Missle", contentManager);
			LoadSound("Missle1", "Missle1", contentManager);
			LoadSound("Missle1", "Missle2", contentManager);

            LoadSound("BubbleCrush", "BubbleCrush", contentManager);
            LoadSound("ring", "ring", contentManager);

            LoadSound("fly_target", "collect1", contentManager);
			LoadSound("fly_target", "collect2", contentManager);
			LoadSound("fly_target", "collect3", contentManager);
			LoadSound("fly_target", "collect4", contentManager);
			LoadSound("GenBomb", "special0", contentManager);
			LoadSound("GenBomb", "special1", contentManager);
			LoadSound("GenBomb", "special2", contentManager);
			LoadSound("GenBomb", "special3", contentManager);
            LoadSound("win", "win", contentManager);
			LoadSound("failed", "failed", contentManager);
			LoadSound("sound_star1", "achieve_star1", contentManager);
			LoadSound("sound_star2", "achieve_star2", contentManager);
			LoadSound("sound_star3", "achieve_star3", contentManager);

			LoadSound("bricks", "bricks1", contentManager);
			LoadSound("bricks", "bricks2", contentManager);
			LoadSound("bricks", "bricks3", contentManager);
			LoadSound("power_select", "power_select", contentManager);
			LoadSound("merge", "merge", contentManager);
			LoadSound("all_blast_start", "all_blast_start", contentManager);
			LoadSound("victory2", "complete", contentManager);
			LoadSound("glass", "ice1", contentManager);
			LoadSound("glass", "ice2", contentManager);
			LoadSound("glass", "ice3", contentManager);
			LoadSound("crystal", "crystal", contentManager);
			LoadSound("shuffle", "shuffle", contentManager);
			LoadSound("hammer", "hammer", contentManager);
			LoadSound("special", "special", contentManager);
			LoadSound("create_special", "create_special", contentManager);
            LoadSound("coin", "coin1", contentManager);
			LoadSound("coin", "coin2", contentManager);
			LoadSound("coin", "coin3", contentManager);
			LoadSound("wrong_piece", "wrong_piece", contentManager);
            LoadSound("colored_brick", "colored_brick1", contentManager);
			LoadSound("colored_brick", "colored_brick2", contentManager);
			LoadSound("colored_brick", "colored_brick3", contentManager);
            LoadSound("pop_fantastic", "pop_fantastic", contentManager);
            LoadSound("pop_great", "pop_great", contentManager);
            LoadSound("pop_nice", "pop_nice", contentManager);
            LoadSound("pop_wonderful", "pop_wonderful", contentManager);
        }

        public static void LoadMusic(ContentManager contentManager)
        {
            LoadSong("bg", "bg", contentManager);
        }

        /// <summary>
        /// Returns null for an unknown alias instead of throwing.
        /// </summary>
        public SoundEffectInstance this[string soundName]
        {
            get
            {
                if (soundBank.ContainsKey(soundName))
                {
                    return soundBank[soundName];
                }
                return null;
            }
        }

        public static void PlaySound(string soundName)
        {
            if (MainPage.settingArray[0] == 0 )
            {
                if (soundBank.ContainsKey(soundName))
                {
                    soundBank[soundName].Play();
                }
            }
        }

        /// <summary>
        /// Plays a sound-bank entry under the music setting, settingArray[1], instead of the effect
        /// setting. IsLooped is written only when it differs from the requested value.
        /// </summary>
        public static void PlayMusicAsEffect(string soundName, bool isLooped)
        {
            if (MainPage.settingArray[1] == 0 )
            {
                if (soundBank.ContainsKey(soundName))
                {
                    if (soundBank[soundName].IsLooped != isLooped)
                    {
                        soundBank[soundName].IsLooped = isLooped;
                    }
                    soundBank[soundName].Play();
                }
            }
        }

        /// <summary>
        /// Unlike PlaySound(string), this overload ignores the settings, so callers must check them
        /// first.
        /// </summary>
        public static void PlaySound(string soundName, bool isLooped)
        {

            if (soundBank.ContainsKey(soundName))
            {
                if (soundBank[soundName].IsLooped != isLooped)
                {
                    soundBank[soundName].IsLooped = isLooped;
                }
                soundBank[soundName].Play();
            }
        }

        /// <summary>
        /// True only when effects are enabled, the alias exists, and its instance is Playing. While
        /// effects are off it reports false even for an instance that is still sounding.
        /// </summary>
        public static bool ReturnSoundState(string soundName)
        {
            if (MainPage.settingArray[0] == 0 )
            {             
                if (soundBank.ContainsKey(soundName))
                {
                    if (soundBank[soundName].State == SoundState.Playing)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Plays the first free alias among name, name+"1" and name+"2". For example, for "x" with
        /// x and x1 playing, x2 plays. If all three are playing, x is played again. An alias that
        /// does not exist counts as not playing.
        /// </summary>
        public static void PlayEffect(string effectName)
        {
            if (ReturnSoundState(effectName) == true)
            {
                if (ReturnSoundState(effectName + "1") == true)
                {
                    if (ReturnSoundState(effectName + "2") == true)
                    {
                        AudioManager.PlaySound(effectName);
                    }
                    else
                    {
                        AudioManager.PlaySound(effectName + "2");
                    }
                }
                else
                {
                    AudioManager.PlaySound(effectName + "1");
                }
            }

            else
            {
                AudioManager.PlaySound(effectName);
            }
        }

        /// <summary>
        /// Volume is set on the shared stored instance, so later plays of this alias through the
        /// other overloads keep that volume.
        /// </summary>
        public static void PlaySound(string soundName, bool isLooped, float volume)
        {
            if (soundBank.ContainsKey(soundName))
            {
                if (soundBank[soundName].IsLooped != isLooped)
                {
                    soundBank[soundName].IsLooped = isLooped;
                }
                soundBank[soundName].Volume = volume;
                soundBank[soundName].Play();
            }
        }

        /// <summary>
        /// Stops a specific sound effect and any current instances
        /// </summary>
        /// <param name="soundName">Name of the sound effect to stop</param>
        public static void StopSound(string soundName)
        {
            if (soundBank.ContainsKey(soundName))
            {
                soundBank[soundName].Stop();
            }
        }

        /// <summary>
        /// Stops all playing sound effects and any current instances
        /// </summary>
        public static void StopSounds()
        {
            foreach (SoundEffectInstance soundEffectInstance in soundBank.Values)
            {
                if (soundEffectInstance.State != SoundState.Stopped)
                {
                    soundEffectInstance.Stop();
                }
            }
        }

        /// <summary>
        /// Pause/Resumes all paused/playing sound effects and any current instances
        /// </summary>
        /// <param name="resumeSounds">Resume or Pause the sounds (true=Resume | false=Pause)</param>
        public static void PauseResumeSounds(bool resumeSounds)
        {
            // Only instances in the opposite state are touched: resuming affects Paused instances,
            // pausing affects Playing ones, and stopped instances stay stopped.
            SoundState oldSoundState = resumeSounds ? SoundState.Paused : SoundState.Playing;

            foreach (SoundEffectInstance soundEffectInstance in soundBank.Values)
            {
                if (soundEffectInstance.State == oldSoundState)
                {
                    if (resumeSounds)
                    {
                        soundEffectInstance.Resume();
                    }
                    else
                    {
                        soundEffectInstance.Pause();
                    }
                }
            }
        }

        /// <summary>
        /// Plays a loaded music theme
        /// </summary>
        /// <param name="musicSoundName">Name of the music theme</param>
        /// <param name="isRepeat">Should the music be repeated</param>
        public static void PlayMusic(string musicSoundName, bool isRepeat)
        {
            // Returns early when MediaPlayer.GameHasControl is false. Any current song is stopped
            // before the new one starts, and volume is reset to 1. UnauthorizedAccessException and
            // InvalidOperationException from MediaPlayer are swallowed.
            if (MainPage.settingArray[1] == 0 )
            {
                if (!MediaPlayer.GameHasControl)
                    return;
                if (musicBank.ContainsKey(musicSoundName))
                {
                    if (MediaPlayer.State != MediaState.Stopped)
                        MediaPlayer.Stop();
                    try
                    {
                        MediaPlayer.Play(musicBank[musicSoundName]);
                        MediaPlayer.IsRepeating = isRepeat;
                        MediaPlayer.Volume = 1.0f;
                    }
                    catch (UnauthorizedAccessException)
                    { }
                    catch (InvalidOperationException)
                    { }
                }
            }
        }

        /// <summary>
        /// Same as PlayMusic, except that it leaves MediaPlayer.Volume unchanged.
        /// </summary>
        public static void PlayBackgroundMusic(string musicSoundName, bool isRepeat)
        {
            if (MainPage.settingArray[1] == 0 )
            {
                if (!MediaPlayer.GameHasControl)
                    return;
                if (musicBank.ContainsKey(musicSoundName))
                {
                    if (MediaPlayer.State != MediaState.Stopped)
                        MediaPlayer.Stop();
                    try
                    {
                        MediaPlayer.Play(musicBank[musicSoundName]);
                        MediaPlayer.IsRepeating = isRepeat;
                    }
                    catch (UnauthorizedAccessException)
                    { }
                    catch (InvalidOperationException)
                    { }
                }
            }
        }

        /// <summary>
        /// Stops the current music theme
        /// </summary>
        public static void StopMusic()
        {
            if (!MediaPlayer.GameHasControl)
                return;
            if (MediaPlayer.State != MediaState.Stopped)
                MediaPlayer.Stop();
        }
    }
}
