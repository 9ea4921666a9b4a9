/*
 * Answers authorization questions: admin status, permissions for a jurisdiction, participant
 * evaluation or user group (the group also by Guid), and the current user.
 */
namespace Survey.Core.Services
{
    using System;
    using Survey.Core.Domain.Model;

    public interface ISecurityContext
    {
        bool HasPermissionsFor(Jurisdiction jurisdiction);
        bool HasPermissionsFor(ParticipantEvaluation participantEvaluation);
        bool HasPermissionsFor(UserGroup usergroup);
        bool HasPermissionsForUserGroup(Guid Id);
        bool IsAdmin();
        User GetCurrentUser();
    }
}
