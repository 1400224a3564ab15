/*
 * Maps IpFrame as the join entity between Ip and Frame, so each can relate to many of the other.
 */
using System.Data.Entity.ModelConfiguration;
using NkuSelector.Model;

namespace NkuSelector.Context.Configurations
{
    public class IpFrameConfiguration : EntityTypeConfiguration<IpFrame>
    {
        public IpFrameConfiguration()
        {
            // With a composite key, one ip–frame pair can be stored only once, and both ids must
            // point to existing rows.
            HasKey(k => new {k.IpId, k.FrameId});

            HasRequired(p => p.Ip)
                .WithMany(c => c.IpFrames)
                .HasForeignKey(p => p.IpId);

            HasRequired(p => p.Frame)
                .WithMany(c => c.IpFrames)
                .HasForeignKey(p => p.FrameId);
        }
    }
}
