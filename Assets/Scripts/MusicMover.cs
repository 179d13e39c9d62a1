/*
 * Each frame reads the audio output spectrum, zooms the main camera in as low-band energy rises,
 * and sets a flag with hysteresis between two thresholds. Start must store the camera's initial
 * size first, since Update subtracts from it.
 */
using System;
using UnityEngine;
[Serializable]
public partial class MusicMover : MonoBehaviour
{
	public int placed;

	public float origsize;

	public float c1_upperlimit;

	public float c1_lowerlimit;

	public MusicMover()
	{
	}

	public virtual void Start()
	{
		this.placed = 0;
		Quaternion localRotation = this.transform.localRotation;
		localRotation.z = 0f;
		this.transform.localRotation = localRotation;
		this.origsize = Camera.main.orthographicSize;
	}

	public virtual void Update()
	{
		float[] spectrumData = AudioListener.GetSpectrumData(1024, 0, FFTWindow.Hamming);
		float bass = spectrumData[2] + spectrumData[3] + spectrumData[4];
		float lowMid = spectrumData[11] + spectrumData[12] + spectrumData[13];
		float mid = spectrumData[22] + spectrumData[23] + spectrumData[24];
		float high = spectrumData[44] + spectrumData[45] + spectrumData[46] + spectrumData[47] + spectrumData[48] + spectrumData[49];
		// For example, origsize 5 and bass 1 give size 4.3.
		Camera.main.orthographicSize = this.origsize - bass * 0.7f;
		// Between the two limits the flag keeps its previous value.
		if (!(bass <= this.c1_upperlimit) && this.placed == 0)
		{
			this.placed = 1;
		}
		else if (!(bass >= this.c1_lowerlimit))
		{
			this.placed = 0;
		}
	}

	public virtual void Main()
	{
	}

}
