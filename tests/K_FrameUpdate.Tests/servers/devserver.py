# Device servers for the K_FrameUpdate tests, on 127.0.0.1 only: an SSH server (commands run by
# /bin/sh, SFTP on the real file system; asyncssh) and an FTP server over "/" (pyftpdlib), both
# from Debian's packages, each accepting root with the password given on the command line.
# Usage: devserver.py SSH_PORT SSH_PASSWORD FTP_PORT FTP_PASSWORD PATH_PREFIX
# Prints "ready" once both listen; ends when its standard input closes.
import asyncio, os, sys, threading
import asyncssh
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

ssh_port, ssh_password, ftp_port, ftp_password, path_prefix = sys.argv[1:6]
env = dict(os.environ, PATH=path_prefix + ":" + os.environ.get("PATH", "/usr/bin:/bin"))


class Server(asyncssh.SSHServer):
    def begin_auth(self, username):
        return True

    def password_auth_supported(self):
        return True

    def validate_password(self, username, password):
        return username == "root" and password == ssh_password


async def run_command(process):
    proc = await asyncio.create_subprocess_exec("/bin/sh", "-c", process.command or "", env=env,
                                                stdout=asyncio.subprocess.PIPE,
                                                stderr=asyncio.subprocess.PIPE)
    out, err = await proc.communicate()
    process.stdout.write(out.decode(errors="replace"))
    process.stderr.write(err.decode(errors="replace"))
    process.exit(proc.returncode)


def run_ftp():
    authorizer = DummyAuthorizer()
    authorizer.add_user("root", ftp_password, "/", perm="elradfmwMT")
    handler = FTPHandler
    handler.authorizer = authorizer
    server = FTPServer(("127.0.0.1", int(ftp_port)), handler)
    threading.Thread(target=server.serve_forever, daemon=True).start()


async def main():
    await asyncssh.listen("127.0.0.1", int(ssh_port), server_factory=Server,
                          server_host_keys=[asyncssh.generate_private_key("ssh-ed25519")],
                          process_factory=run_command, sftp_factory=True, encoding="utf-8")
    run_ftp()
    print("ready", flush=True)
    await asyncio.get_running_loop().run_in_executor(None, sys.stdin.read)


asyncio.run(main())
