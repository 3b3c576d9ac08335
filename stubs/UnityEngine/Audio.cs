// A stand-in for the Unity engine: sounds. Its speaker writes a line for each sound that starts.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float end;

        public bool isPlaying => Time.time < end;

        /// <summary>
        /// Unlike Unity, no sound is heard; it prints a line and times the clip.
        /// </summary>
        public void Play()
        {
            if (clip == null)
                return;
            Console.WriteLine("sound: " + gameObject.name + " plays " + clip.name);
            end = Time.time + clip.length;
        }

        public void Stop() => end = 0;
    }

    public static class Resources
    {
        // Reads Resources/<path>.wav beside the program: its length is the size of its data chunk over its byte rate.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!File.Exists(file))
                return null;
            byte[] wav = File.ReadAllBytes(file);
            int chunk = 12;
            while (Encoding.ASCII.GetString(wav, chunk, 4) != "data")
                chunk += 8 + BitConverter.ToInt32(wav, chunk + 4);
            return new AudioClip { name = path, length = (float)BitConverter.ToInt32(wav, chunk + 4) / BitConverter.ToInt32(wav, 28) };
        }
    }
}
