using System.Linq;
using Xunit;

public class SkyModelTests
{
	[Fact]
	public void EachLoaderReadsItsShippedFile()
	{
		TestProgram.Start();
		Assert.Equal(7264, SkyModel.Stars.Count);
		Assert.Contains(SkyModel.Stars, s => !s.Empty);
		Assert.NotEmpty(SkyModel.CodeByName);
		Assert.NotEmpty(SkyModel.NamesById);
		Assert.NotEmpty(SkyModel.LinePairs);
		Assert.Equal(89, SkyModel.NamedPoints.Count);
		Assert.NotEmpty(SkyModel.MarkedPoints);
		Assert.NotEmpty(SkyModel.MultipleStars);
		Assert.NotEmpty(SkyModel.DeepSkyObjects);
		Assert.NotEmpty(SkyModel.LabelsById);
		Assert.NotEmpty(SkyModel.Asteroids);
		Assert.NotEmpty(SkyModel.Comets);
		Assert.NotEmpty(SkyModel.Meteors);
		Assert.NotEmpty(SkyModel.Satellites);
		Assert.NotEmpty(SkyModel.Radiants);
		Assert.NotEmpty(SkyModel.ShowerStreams);
		Assert.NotEmpty(SkyModel.Outlines);
		Assert.NotEmpty(SkyModel.Observatories);
		Assert.NotEmpty(SkyModel.Locations);
		Assert.All(SkyModel.PointGroups, g => Assert.NotNull(g));
	}
}
