// Stand-in for the FractalNoise add-on: a hybrid multifractal summed over octaves of a deterministic 2D gradient noise.
using System;

public class FractalNoise
{
	private readonly float _lacunarity;
	private readonly float _octaves;
	private readonly float[] _exponents;

	// h: fractal increment (how fast higher octaves fade); lacunarity: frequency step between octaves;
	// octaves: number of octaves, the fractional part adds a partial last octave.
	public FractalNoise(float h, float lacunarity, float octaves)
	{
		_lacunarity = lacunarity;
		_octaves = octaves;
		_exponents = new float[(int)octaves + 1];
		float frequency = 1f;
		for (int i = 0; i < _exponents.Length; i++)
		{
			_exponents[i] = MathF.Pow(frequency, -h);
			frequency *= lacunarity;
		}
	}

	// Each octave is weighted by the running product of the previous ones, so smooth areas stay smooth and
	// rough areas get rougher. offset shifts the raw noise (about -1..1) before it is weighted.
	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (Noise(x, y) + offset) * _exponents[0];
		float weight = result;
		x *= _lacunarity;
		y *= _lacunarity;
		int i = 1;
		for (; i < (int)_octaves; i++)
		{
			if (weight > 1f) weight = 1f;
			float signal = (Noise(x, y) + offset) * _exponents[i];
			result += weight * signal;
			weight *= signal;
			x *= _lacunarity;
			y *= _lacunarity;
		}
		float remainder = _octaves - (int)_octaves;
		if (remainder != 0f)
			result += remainder * Noise(x, y) * _exponents[i];
		return result;
	}

	// Gradient noise in about -1..1: a pseudo-random unit gradient at each lattice point, blended with a quintic fade.
	private static float Noise(float x, float y)
	{
		int xi = (int)MathF.Floor(x), yi = (int)MathF.Floor(y);
		float fx = x - xi, fy = y - yi;
		float u = Fade(fx), v = Fade(fy);
		float n00 = Grad(xi, yi, fx, fy);
		float n10 = Grad(xi + 1, yi, fx - 1f, fy);
		float n01 = Grad(xi, yi + 1, fx, fy - 1f);
		float n11 = Grad(xi + 1, yi + 1, fx - 1f, fy - 1f);
		float nx0 = n00 + (n10 - n00) * u;
		float nx1 = n01 + (n11 - n01) * u;
		return (nx0 + (nx1 - nx0) * v) * 1.41421356f;
	}

	private static float Fade(float t)
	{
		return t * t * t * (t * (t * 6f - 15f) + 10f);
	}

	private const float D = 0.70710678f;
	private static readonly float[] GradX = { 1f, -1f, 0f, 0f, D, -D, D, -D };
	private static readonly float[] GradY = { 0f, 0f, 1f, -1f, D, D, -D, -D };

	private static float Grad(int ix, int iy, float dx, float dy)
	{
		uint h = unchecked((uint)ix * 0x8da6b343u ^ (uint)iy * 0xd8163841u);
		h ^= h >> 15;
		h = unchecked(h * 0x2c1b3c6du);
		h ^= h >> 12;
		h = unchecked(h * 0x297a2d39u);
		h ^= h >> 15;
		int g = (int)(h & 7u);
		return GradX[g] * dx + GradY[g] * dy;
	}
}
