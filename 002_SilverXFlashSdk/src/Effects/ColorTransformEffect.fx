// Source of ColorTransformEffect.ps (ps_2_0). make_ps.py assembles the same instructions; the
// registers follow ColorTransformEffect.cs.
sampler2D Input : register(s0);

float MultiplyRed : register(c0);
float MultiplyGreen : register(c1);
float MultiplyBlue : register(c2);
float MultiplyAlpha : register(c3);
float AddRed : register(c4);
float AddGreen : register(c5);
float AddBlue : register(c6);
float AddAlpha : register(c7);

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(Input, uv);
    float4 multiply = float4(MultiplyRed, MultiplyGreen, MultiplyBlue, MultiplyAlpha);
    float4 add = float4(AddRed, AddGreen, AddBlue, AddAlpha);
    return color * multiply + add;
}
